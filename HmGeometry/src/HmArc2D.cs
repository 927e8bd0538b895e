/*
 * Represents a 2D arc by center, radius, start angle and signed sweep, and derives its points,
 * bulge and bounds from these four values. The point-based constructors compute the four values
 * from three points, or from two points and a bulge. SweepTo is the shared angle rule: it measures
 * from StartAngle to a direction in a given turning sense. ContainsAngle, ParameterOf and
 * ModifyArc all build on it.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 2차원 호. 각도는 라디안, X축에서 반시계방향; SweepAngle 양수 반시계, 음수 시계방향.
    /// </summary>
    public class HmArc2D : HmGEntity
    {
        /// <summary>
        /// Center starts as a new point, so a default arc has a non-null center.
        /// </summary>
        public HmPoint2D Center { get; set; } = new HmPoint2D();
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double SweepAngle { get; set; }

        public HmArc2D() { }

        internal HmArc2D(HmPoint2D i_center, double i_radius, double i_startAngle, double i_sweepAngle)
        {
            Center = i_center; Radius = i_radius; StartAngle = i_startAngle; SweepAngle = i_sweepAngle;
        }

        /// <summary>시작점, 중간의 한 점, 끝점을 지나는 호</summary>
        public HmArc2D(HmPoint2D i_start, HmPoint2D i_mid, HmPoint2D i_end)
        {
            double ax = i_start.X, ay = i_start.Y, bx = i_mid.X, by = i_mid.Y, cx = i_end.X, cy = i_end.Y;
            // d is twice the signed area of the triangle formed by the three points; the next
            // lines give the circumcenter.
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
            Center = new HmPoint2D((a2 * (by - cy) + b2 * (cy - ay) + c2 * (ay - by)) / d, (a2 * (cx - bx) + b2 * (ax - cx) + c2 * (bx - ax)) / d);
            Radius = (i_start - Center).Length();
            // The turning direction comes from the cross product of the two chords: positive means
            // the path bends left, so the arc is counter-clockwise.
            bool ccw = (i_mid - i_start).Cross(i_end - i_mid) > 0;
            StartAngle = (i_start - Center).GetRad2PI;
            SweepAngle = SweepTo((i_end - Center).GetRad2PI, ccw);
        }

        /// <summary>시작점, 끝점과 볼록도(bulge = tan(사잇각/4))로 정한 호</summary>
        public HmArc2D(HmPoint2D i_start, HmPoint2D i_end, double i_bulge)
        {
            var chord = i_end - i_start;
            // The center's offset from the chord midpoint is (c/2)·cot(θ/2) with θ = 4·atan(b),
            // which equals c(1 - b²)/(4b). For example, b = 1 gives 0, a half circle centered on
            // the chord; a negative bulge moves the center to the other side.
            double dist = chord.Length() * (1 - i_bulge * i_bulge) / (4 * i_bulge);
            Center = (i_start + i_end) / 2 + new HmVector2D(-chord.Y, chord.X).Normal * dist;
            Radius = (i_start - Center).Length();
            StartAngle = (i_start - Center).GetRad2PI;
            SweepAngle = 4 * Math.Atan(i_bulge);
        }

        public double EndAngle => StartAngle + SweepAngle;
        public double Bulge => Math.Tan(SweepAngle / 4);
        public HmPoint2D StartPoint => PointAtAngle(StartAngle);
        public HmPoint2D EndPoint => PointAtAngle(EndAngle);
        public HmPoint2D MidPoint => PointAtAngle(StartAngle + SweepAngle / 2);

        internal HmPoint2D PointAtAngle(double i_ang) => new HmPoint2D(Center.X + Radius * Math.Cos(i_ang), Center.Y + Radius * Math.Sin(i_ang));

        /// <summary>StartAngle에서 i_angle까지 진행방향으로 잰 각 (반시계면 [0, 2π), 시계면 (-2π, 0])</summary>
        internal double SweepTo(double i_angle, bool i_ccw)
        {
            double sw = i_angle - StartAngle;
            // Floor-based wrapping maps sw into [0, 2π) even when the difference is negative; for
            // example, -π/2 becomes 3π/2.
            sw -= 2 * Math.PI * Math.Floor(sw / (2 * Math.PI));
            // For clockwise arcs a positive sw becomes sw - 2π, and zero stays 0.
            if (!i_ccw && sw > 0) sw -= 2 * Math.PI;
            return sw;
        }

        /// <summary>i_angle 방향이 호의 범위 안인지 (허용오차 포함)</summary>
        internal bool ContainsAngle(double i_angle)
        {
            double sw = Math.Abs(SweepTo(i_angle, SweepAngle >= 0));
            // The second test accepts directions just short of a full turn, which are within
            // tolerance of the start.
            return sw <= Math.Abs(SweepAngle) + Constants.Tolerance_Angle || sw >= 2 * Math.PI - Constants.Tolerance_Angle;
        }

        /// <summary>시작점에서 진행방향으로 잰 각 (항상 양수)</summary>
        internal double ParameterOf(HmPoint2D i_pt)
        {
            double sw = Math.Abs(SweepTo((i_pt - Center).GetRad2PI, SweepAngle >= 0));
            // A value just below 2π is the start point reached from the far side, so it maps to 0.
            return sw >= 2 * Math.PI - Constants.Tolerance_Angle ? 0 : sw;
        }

        /// <summary>중심, 반지름, 방향을 두고 시작점과 끝점을 바꿈</summary>
        public void ModifyArc(HmPoint2D i_start, HmPoint2D i_end)
        {
            bool ccw = SweepAngle >= 0;
            StartAngle = (i_start - Center).GetRad2PI;
            SweepAngle = SweepTo((i_end - Center).GetRad2PI, ccw);
        }

        public override HmGEntityType Get_Type() => HmGEntityType.Arc2D;

        public override HmBounds2D Get_Bounds2D()
        {
            var b = new HmBounds2D(StartPoint, EndPoint);
            for (int i = 0; i < 4; i++)
            {
                // The bounds add each axis extreme (0, π/2, π, 3π/2) that the arc passes through.
                if (ContainsAngle(i * Math.PI / 2))
                    b.Add(PointAtAngle(i * Math.PI / 2));
            }
            return b;
        }

        public override HmGEntity BaseClone() => new HmArc2D(Center.Clone(), Radius, StartAngle, SweepAngle);

        public override HmPoint2D Point2DByParameter(double i_param, double i_offset)
        {
            int dir = SweepAngle >= 0 ? 1 : -1;
            // A positive offset moves the point toward the center on counter-clockwise arcs and
            // away from it on clockwise ones.
            double ang = StartAngle + dir * i_param, r = Radius - dir * i_offset;
            return new HmPoint2D(Center.X + r * Math.Cos(ang), Center.Y + r * Math.Sin(ang));
        }
    }
}
