/*
 * Converts circles between the Hm model and Teigha database entities in both directions.
 * CreateTeighaEntity builds a new circle and CreateHmEntity reads one back. UpdateTeighaEntity
 * refreshes an existing circle by applying common properties first, then center and radius through
 * SetIndividualProperties, then thickness.
 */
using LanriLix.Entities;
using HmGeometry;

using Teigha.DatabaseServices;
using Teigha.Geometry;
namespace LanriLix
{
    class CircleControl : CurveControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            if (!(hmEnt is HmCircle circle))
                return null;

            Point3d center = ConvertGeometry.ToPoint3d(circle.Center);
            // The Hm circle supplies no normal here, so every created circle lies in a plane
            // perpendicular to the Z axis.
            Vector3d normal = Vector3d.ZAxis;
            double radius = circle.Radius;

            Circle tgCircle = new Circle(center, normal, radius);

            SetCommonTeighaProperties(tgCircle, circle);
            tgCircle.Thickness = circle.Thickness;

            return tgCircle;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            // The entity is cast without a type check, so callers must pass a Circle.
            Circle tgCircle = entity as Circle;
            HmPoint3D center = ConvertGeometry.ToHmPoint3d(tgCircle.Center);
            double radius = tgCircle.Radius;

            HmCircle circleEnt = new HmCircle(center, radius);
            SetCommonHmProperties(circleEnt, tgCircle);
            circleEnt.Thickness = tgCircle.Thickness;

            return circleEnt;
        }


        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            if (!(ent is Circle circle))
                return false;
            if (!(hmEnt is HmCircle hmCircle))
                return false;

            UpdateCommonTeighaProperties(circle, hmCircle);
            SetIndividualProperties(circle, hmCircle);
            circle.Thickness = hmCircle.Thickness;
            return true;
        }


        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Circle tgCircle = ent as Circle;
            HmCircle hmCircle = hmEnt as HmCircle;

            // Only center and radius are written here; the normal is left as it is, and thickness
            // is set by the caller.
            tgCircle.Center = ConvertGeometry.ToPoint3d(hmCircle.Center);
            tgCircle.Radius = hmCircle.Radius;
        }
    }
}
