/*
 * Converts lines between the Hm model and Teigha using their start and end points. Creation and
 * update apply common properties, then endpoints, then thickness. Reading back carries only the
 * endpoints, layer and thickness.
 */
using LanriLix.Entities;
using HmGeometry;

using Teigha.DatabaseServices;
using Teigha.Geometry;
namespace LanriLix
{
    internal class LineControl : CurveControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmLine hmLine = hmEnt as HmLine;
            if (hmLine == null)
                return null;

            Point3d startPoint = ConvertGeometry.ToPoint3d(hmLine.StartPoint);
            Point3d endPoint = ConvertGeometry.ToPoint3d(hmLine.EndPoint);

            // The constructor already sets both endpoints, so SetIndividualProperties is not
            // called here, unlike in UpdateTeighaEntity.
            Line tgLine = new Line(startPoint, endPoint);

            SetCommonTeighaProperties(tgLine, hmLine);
            tgLine.Thickness = hmLine.Thickness;
            return tgLine;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            Line tgLine = entity as Line;
            // A non-Line input yields null rather than an exception.
            if (tgLine == null)
                return null;

            HmPoint3D startPoint = ConvertGeometry.ToHmPoint3d(tgLine.StartPoint);
            HmPoint3D endPoint = ConvertGeometry.ToHmPoint3d(tgLine.EndPoint);

            HmLine hmLine = new HmLine(startPoint, endPoint)
            {
                Layer = tgLine.Layer,
                Thickness = tgLine.Thickness
            };
            return hmLine;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Line tgLine = ent as Line;
            // Both casts must succeed; otherwise the method returns false and the line is left
            // unmodified.
            if (tgLine == null)
                return false;

            HmLine hmLine = hmEnt as HmLine;
            if (hmLine == null)
                return false;

            UpdateCommonTeighaProperties(tgLine, hmLine);
            SetIndividualProperties(tgLine, hmLine);
            tgLine.Thickness = hmLine.Thickness;
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Line tgLine = ent as Line;
            HmLine hmLine = hmEnt as HmLine;
            tgLine.StartPoint = ConvertGeometry.ToPoint3d(hmLine.StartPoint);
            tgLine.EndPoint = ConvertGeometry.ToPoint3d(hmLine.EndPoint);
        }
    }
}
