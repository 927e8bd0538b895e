/*
 * Converts ellipses and elliptical arcs between the Hm model and Teigha. Creation and update
 * describe the ellipse by center, normal, major axis vector, radius ratio, and start and end
 * angles. Reading back builds a plane from the major and minor axes and passes both radii. Updates
 * apply the geometry first through Set and the common properties after.
 */
using LanriLix.Entities;
using HmGeometry;

using Teigha.DatabaseServices;
using Teigha.Geometry;
namespace LanriLix
{
    internal class EllipseControl : CurveControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            HmEllipse ellipse = hmEnt as HmEllipse;
            if (ellipse == null)
                return null;

            Point3d center = ConvertGeometry.ToPoint3d(ellipse.Center);
            Vector3d normal = ConvertGeometry.ToVector3d(ellipse.NormalAxis);
            Vector3d majorAxis = ConvertGeometry.ToVector3d(ellipse.MajorAxis);
            // Teigha takes the minor radius as the major axis length times this ratio, so a major
            // axis of length 4 with ratio 0.5 gives a minor radius of 2.
            double radiusRatio = ellipse.RadiusRatio;
            double startAngle = ellipse.StartAngle;
            double endAngle = ellipse.EndAngle;

            Ellipse tgEllipse = new Ellipse(center, normal, majorAxis, radiusRatio, startAngle, endAngle);
            SetCommonTeighaProperties(tgEllipse, ellipse);
            return tgEllipse;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            Ellipse tgEllipse = entity as Ellipse;
            HmPoint3D center = ConvertGeometry.ToHmPoint3d(tgEllipse.Center);
            double majorRadius = tgEllipse.MajorRadius;
            double minorRadius = tgEllipse.MinorRadius;
            HmVector3D majorAxis = ConvertGeometry.ToHmVector3d(tgEllipse.MajorAxis);
            HmVector3D minorAxis = ConvertGeometry.ToHmVector3d(tgEllipse.MinorAxis);

            // Only the geometry and the two angles are carried over here; no common properties are
            // copied onto the result.
            HmEllipse hmEllipse = new HmEllipse(new HmPlane3D(center, majorAxis, minorAxis), center, majorRadius, minorRadius);
            hmEllipse.StartAngle = tgEllipse.StartAngle;
            hmEllipse.EndAngle = tgEllipse.EndAngle;
            return hmEllipse;
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            Ellipse ellipse = ent as Ellipse;
            if (ellipse == null)
                return false;

            HmEllipse hmEllipse = hmEnt as HmEllipse;
            if (hmEllipse == null)
                return false;

            SetIndividualProperties(ellipse, hmEllipse);
            UpdateCommonTeighaProperties(ellipse, hmEllipse);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            Ellipse tgEllipse = ent as Ellipse;
            HmEllipse hmEllipse = hmEnt as HmEllipse;

            Vector3d normal = ConvertGeometry.ToVector3d(hmEllipse.NormalAxis);
            Point3d center = ConvertGeometry.ToPoint3d(hmEllipse.Center);
            Vector3d majorAxis = ConvertGeometry.ToVector3d(hmEllipse.MajorAxis);
            double radiusRatio = hmEllipse.RadiusRatio;
            double startAngle = hmEllipse.StartAngle;
            double endAngle = hmEllipse.EndAngle;
            // Set applies center, axes, ratio and angles together in one call rather than one
            // property at a time.
            tgEllipse.Set(center, normal, majorAxis, radiusRatio, startAngle, endAngle);
        }
    }
}
