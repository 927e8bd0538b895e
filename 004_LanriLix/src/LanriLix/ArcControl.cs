/*
 * Converts arcs between the LanriLix HmArc model and Teigha Arc database entities in both
 * directions, and updates an existing Teigha arc from an HmArc. Creation and update both send
 * geometry through SetIndividualProperties. That method takes the center, radius, plane normal and
 * angles from the HmArc3D geometry and re-expresses the angles relative to the Teigha entity's own
 * coordinate system. The reverse direction copies the Teigha normal and the first column of its
 * Ecs matrix into the plane axes of the new HmArc's geometry.
 */
using Teigha.Geometry;
using Teigha.DatabaseServices;
using LanriLix.Entities;
using HmGeoMath = HmGeometry.MathExtension;
using HmGeoNum = HmGeometry.Constants;
using HmGeoGE = HmGeometry.GeometryEngine;
using Document = LanriLix.DravoTo;
using HmArc = LanriLix.Entities.HmArc;

namespace LanriLix
{
    /// <summary>
    /// Дуга
    /// </summary>
    internal class ArcControl : CurveControl
    {
        public override Teigha.DatabaseServices.Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            var hmArc = hmEnt as HmArc;
            // Returns null when the model entity is not an HmArc.
            if (hmArc == null)
                return null;

            Point3d center = hmArc.Center.ToPoint3d();
            double radius = hmArc.Radius;
            // The angles given to the constructor are replaced by SetIndividualProperties below,
            // so their values do not reach the result.
            double startAngle = 0;
            double sweepAngle = 2;
            Teigha.DatabaseServices.Arc arc = new Teigha.DatabaseServices.Arc(center, radius, startAngle, sweepAngle);

            SetCommonTeighaProperties(arc, hmArc);
            SetIndividualProperties(arc, hmArc);
            arc.Thickness = hmArc.Thickness;

            return arc;
        }

        public override HmEntity CreateHmEntity(Teigha.DatabaseServices.Entity entity)
        {
            Teigha.DatabaseServices.Arc tgArc = entity as Teigha.DatabaseServices.Arc;
            var center = tgArc.Center.ToHmPoint3d();
            var radius = tgArc.Radius;
            double tgStartAngle = tgArc.StartAngle;
            double tgEndAngle = tgArc.EndAngle;

            // The plane axes are set after construction: X from the first column of the Ecs matrix
            // and Z from the arc normal, so the HmArc keeps the arc's orientation.
            HmArc hmArc = new HmArc(center, radius, tgStartAngle, tgEndAngle)
            {
                Layer = tgArc.Layer
            };
            ((HmGeometry.HmArc3D)hmArc.Geometry).Plane.AxisX = new HmGeometry.HmVector3D(tgArc.Ecs[0, 0], tgArc.Ecs[1, 0], tgArc.Ecs[2, 0]);
            ((HmGeometry.HmArc3D)hmArc.Geometry).Plane.AxisZ.X = tgArc.Normal.X;
            ((HmGeometry.HmArc3D)hmArc.Geometry).Plane.AxisZ.Y = tgArc.Normal.Y;
            ((HmGeometry.HmArc3D)hmArc.Geometry).Plane.AxisZ.Z = tgArc.Normal.Z;
            hmArc.Thickness = tgArc.Thickness;
            return hmArc;
        }

        public override bool UpdateTeighaEntity(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            var arc = ent as Teigha.DatabaseServices.Arc;
            // Returns false and changes nothing when either argument has the wrong type.
            if (arc == null) return false;
            var hmArc = hmEnt as HmArc;
            if (hmArc == null) return false;

            SetIndividualProperties(arc, hmArc);
            UpdateCommonTeighaProperties(arc, hmArc);
            arc.Thickness = hmArc.Thickness;
            return true;
        }

        public override void SetIndividualProperties(Teigha.DatabaseServices.Entity ent, HmEntity hmEnt)
        {
            Teigha.DatabaseServices.Arc tgArc = ent as Teigha.DatabaseServices.Arc;
            HmArc hmArc = hmEnt as HmArc;

            tgArc.Center = hmArc.Center.ToPoint3d();
            tgArc.Radius = hmArc.Radius;
            HmGeometry.HmArc3D hmGeometryArc = hmArc.Geometry as HmGeometry.HmArc3D;
            double hmStartAngle = MathExtension.AngRad(hmGeometryArc.StartAngle);
            double hmSweepAngle = MathExtension.AngRad(hmGeometryArc.SweepAngle);
            // A negative sweep is flipped: for start 1.0 and sweep -0.5 radians the result is
            // start 0.5 and sweep 0.5, so EndAngle is never set below StartAngle.
            if (hmSweepAngle < 0)
            {
                double buf = -hmSweepAngle;
                hmStartAngle += hmSweepAngle;
                hmSweepAngle = buf;
            }

            // The normal is assigned before Ecs is read, because the entity coordinate system is
            // derived from the normal.
            tgArc.Normal = hmGeometryArc.Plane.AxisZ.ToVector3d();

            // Center plus the Ecs X axis is moved into the plane's coordinates, and its negated
            // angle there is the offset between the plane's X axis and the arc's own X axis;
            // adding it to both angles re-expresses them from the axis Teigha measures arc angles
            // from.
            double pointtoucs1X = tgArc.Center.X + tgArc.Ecs[0, 0];
            double pointtoucs1Y = tgArc.Center.Y + tgArc.Ecs[1, 0];
            double pointtoucs1Z = tgArc.Center.Z + tgArc.Ecs[2, 0];
            HmGeometry.GeometryEngine.GCS2UCS(ref pointtoucs1X, ref pointtoucs1Y, ref pointtoucs1Z, hmGeometryArc.Plane);
            double ang = -HmGeometry.GeometryEngine.Angle(pointtoucs1X, pointtoucs1Y, false, true);
            // Near-zero offsets are snapped to exactly 0.
            if (HmGeometry.Constants.EqualsZero(ang))
                ang = 0;

            tgArc.StartAngle = hmStartAngle + ang;
            tgArc.EndAngle = hmStartAngle + ang + hmSweepAngle;
        }
    }
}
