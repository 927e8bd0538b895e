/*
 * Represents an arc in a 3D plane, with angles measured from that plane's axes. Points are built
 * from the plane's X axis and the derived in-plane Y axis. Bounds and parameter points are both
 * computed through ToArc2D, its XY projection.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 평면(Plane) 위의 호. 각도는 평면 X축에서 평면 Y축(= Z × X) 쪽으로 잰 라디안.
    /// </summary>
    public class HmArc3D : HmGEntity
    {
        public HmPoint3D Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double SweepAngle { get; set; }
        public HmPlane3D Plane { get; set; }

        /// <summary>중심을 원점으로 하는 XY 평면 위의 호</summary>
        public HmArc3D(HmPoint3D i_center, double i_radius, double i_startAngle, double i_sweepAngle)
        {
            Center = i_center; Radius = i_radius; StartAngle = i_startAngle; SweepAngle = i_sweepAngle;
            // This constructor always sets world-aligned axes at the center; a different plane is
            // assigned afterwards, as SubCurve and BaseClone do.
            Plane = new HmPlane3D(i_center.Clone(), HmVector3D.AxisX, HmVector3D.AxisY, HmVector3D.AxisZ);
        }

        public double EndAngle => StartAngle + SweepAngle;
        public HmPoint3D StartPoint => PointAtAngle(StartAngle);
        public HmPoint3D EndPoint => PointAtAngle(EndAngle);
        public HmPoint3D MidPoint => PointAtAngle(StartAngle + SweepAngle / 2);

        HmPoint3D PointAtAngle(double i_ang) => Center + Plane.AxisX.Normal * (Radius * Math.Cos(i_ang)) + Plane.InPlaneAxisY * (Radius * Math.Sin(i_ang));

        /// <summary>XY 평면에 투영한 호 (평면 법선이 -Z면 방향이 뒤집힘)</summary>
        public HmArc2D ToArc2D
        {
            get
            {
                var c = Center.ToPoint2D;
                // A plane whose Z axis points to -Z is seen mirrored from above, so the sweep sign
                // is flipped. The start angle is measured from the projected start point, not
                // taken from StartAngle.
                int dir = Plane.AxisZ.Z < 0 ? -1 : 1;
                return new HmArc2D(c, Radius, (StartPoint.ToPoint2D - c).GetRad2PI, dir * SweepAngle);
            }
        }

        public override HmGEntityType Get_Type() => HmGEntityType.Arc3D;
        public override HmBounds2D Get_Bounds2D() => ToArc2D.Get_Bounds2D();
        public override HmGEntity BaseClone() => new HmArc3D(Center.Clone(), Radius, StartAngle, SweepAngle) { Plane = Plane.Clone() };
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset) => ToArc2D.Point2DByParameter(i_param, i_offset);
    }
}
