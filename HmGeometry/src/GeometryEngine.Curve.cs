/*
 * Measures and cuts curves through one parameter scheme: lines run 0 to 1, arcs use the unsigned
 * angle from the start, circles use the angle from the X axis, and polylines use the segment index
 * plus a fraction. ParamOf projects a point to such a parameter, and EndParam gives the upper end.
 * SubCurve cuts the piece between two parameters, and Breaks splits polyline ranges at
 * whole-number vertex positions. The public ParameterToStart first converts polygons and
 * rectangles with AsCurve, then signs the result for clockwise arcs. The sort, plane-coordinate
 * and angle helpers are separate public utilities.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    public static partial class GeometryEngine
    {
        // 곡선 매개변수(내부): 선분 0~1, 호는 시작점에서 진행방향으로 잰 각(0~|Sweep|), 원은 X축에서 반시계 각(0~2π),
        // 폴리라인은 구간번호 + 구간 안 비율(호 구간은 각의 비율).

        /// <summary>자르기/나누기를 할 수 있는 곡선인지</summary>
        static bool IsCurve(HmGEntity i_ent)
            => i_ent is HmLine2D || i_ent is HmLine3D || i_ent is HmArc2D || i_ent is HmArc3D || i_ent is HmCircle3D
            || i_ent is HmPolyline2D || i_ent is HmPolyline3D || i_ent is HmPolygon3D || i_ent is HmRectangle3D;

        /// <summary>다각형/사각형은 닫힌 2차원 폴리라인으로</summary>
        static HmGEntity AsCurve(HmGEntity i_ent)
            => i_ent is HmPolygon3D pg ? pg.ToPolyline2D : i_ent is HmRectangle3D r3 ? r3.ToPolyline2D : i_ent;

        /// <summary>
        /// Circles count as closed without any check; polylines count as closed only when their
        /// IsClosed flag is set.
        /// </summary>
        static bool IsClosedCurve(HmGEntity i_ent) => i_ent is HmCircle3D || (i_ent is HmPolyline2D p && p.IsClosed) || (i_ent is HmPolyline3D p3 && p3.IsClosed);

        /// <summary>
        /// The lower end of every range is 0. For example, a clockwise arc with SweepAngle -π/2
        /// ends at π/2, a three-segment polyline ends at 3, and lines and any other type end at 1.
        /// </summary>
        static double EndParam(HmGEntity i_ent)
        {
            switch (i_ent)
            {
                case HmArc2D a: return Math.Abs(a.SweepAngle);
                case HmArc3D a3: return Math.Abs(a3.SweepAngle);
                case HmCircle3D _: return 2 * Math.PI;
                case HmPolyline2D p: return p.SegmentCount;
                // A 3D polyline is measured by the segment count of its 2D projection, which
                // matches the segment index that ParamOf produces for it.
                case HmPolyline3D p3: return p3.ToPolyline2D.SegmentCount;
                default: return 1;
            }
        }

        /// <summary>
        /// Evaluates a parameter with zero offset; 3D arcs are evaluated on their XY projection.
        /// </summary>
        static HmPoint2D PointAt(HmGEntity i_ent, double i_t)
            => i_ent is HmPolyline2D || i_ent is HmPolyline3D || i_ent is HmCircle3D ? i_ent.Point2DByParameter(i_t, 0)
             : i_ent is HmArc3D a3 ? a3.ToArc2D.Point2DByParameter(i_t, 0) : i_ent.Point2DByParameter(i_t, 0);

        /// <summary>점에서 가장 가까운 곡선 위 점의 매개변수 (0~EndParam)</summary>
        static double ParamOf(HmGEntity i_ent, HmPoint2D i_pt)
        {
            switch (i_ent)
            {
                // The raw line parameter is clamped to [0, 1], so points beyond either end map to
                // the nearer endpoint.
                case HmLine2D l: return Math.Min(Math.Max(LineParam(l, i_pt), 0), 1);
                case HmLine3D l3: return ParamOf(l3.ToLine2D, i_pt);
                case HmArc3D a3: return ParamOf(a3.ToArc2D, i_pt);
                case HmArc2D a:
                    // ParameterOf returns the unsigned angle from the start, measured in the arc's
                    // own direction, in [0, 2π).
                    double t = a.ParameterOf(i_pt), end = Math.Abs(a.SweepAngle);
                    if (t <= end) return t;
                    // Past the end, the gap after the end (t - end) is compared with the gap back
                    // round to the start (2π - t). For example, end = π/2 and t = 3π/2 give π
                    // against π/2, so the start, 0, is chosen.
                    return t - end < 2 * Math.PI - t ? end : 0; // 호 밖이면 가까운 끝
                // A circle's parameter is the point's direction from the XY center in [0, 2π), so
                // any point gets one, even if it is off the circle.
                case HmCircle3D c: return (i_pt - c.Center.ToPoint2D).GetRad2PI;
                case HmPolyline3D p3: return ParamOf(p3.ToPolyline2D, i_pt);
                case HmPolyline2D p:
                    // best starts at MaxValue so the first segment always wins; res stays 0 when
                    // there are no segments.
                    double best = double.MaxValue, res = 0;
                    for (int i = 0; i < p.SegmentCount; i++)
                    {
                        var seg = p.GetEntity(i);
                        // Each segment is projected by its own rule and then divided by its own
                        // end parameter, so an arc segment's angle becomes a fraction of that
                        // segment.
                        double local = ParamOf(seg, i_pt), segEnd = EndParam(seg);
                        double dist = (PointAt(seg, local) - i_pt).Length();
                        // A later segment must be closer by more than Tol to win, so at a shared
                        // vertex the earlier segment is kept. For example, the vertex between
                        // segments 0 and 1 gives 0 + 1 = 1, not 1 + 0.
                        if (dist < best - Tol)
                        {
                            best = dist;
                            // A zero end parameter would divide by zero, so the fraction falls
                            // back to 0 in that case.
                            res = i + (segEnd > 0 ? local / segEnd : 0);
                        }
                    }
                    return res;
            }
            // Types without a case give 0.
            return 0;
        }

        /// <summary>곡선의 i_t0 ~ i_t1 부분 (닫힌 곡선은 i_t1이 EndParam을 넘으면 처음으로 이어짐)</summary>
        static HmGEntity SubCurve(HmGEntity i_ent, double i_t0, double i_t1)
        {
            switch (i_ent)
            {
                // Lines are cut by evaluating both parameters, so t0 > t1 gives a reversed line.
                case HmLine2D l: return new HmLine2D(l.Point2DByParameter(i_t0, 0), l.Point2DByParameter(i_t1, 0));
                case HmLine3D l3:
                    var d = new HmVector3D(l3.StartPoint, l3.EndPoint);
                    // Interpolates along the unnormalised start-to-end vector in full 3D, so Z is
                    // kept.
                    return new HmLine3D(l3.StartPoint + d * i_t0, l3.StartPoint + d * i_t1);
                case HmArc2D a:
                    // Unsigned parameters are turned back into signed angles by the sweep
                    // direction. For example, a clockwise arc at StartAngle π with t0 = 0.2 and t1
                    // = 0.5 gives start π - 0.2 and sweep -0.3.
                    int dir = a.SweepAngle >= 0 ? 1 : -1;
                    return new HmArc2D(a.Center.Clone(), a.Radius, a.StartAngle + dir * i_t0, dir * (i_t1 - i_t0));
                case HmArc3D a3:
                    int dir3 = a3.SweepAngle >= 0 ? 1 : -1;
                    // The plane is copied onto the piece because the four-value constructor always
                    // sets an XY plane at the center.
                    return new HmArc3D(a3.Center.Clone(), a3.Radius, a3.StartAngle + dir3 * i_t0, dir3 * (i_t1 - i_t0)) { Plane = a3.Plane.Clone() };
                // A circle piece becomes a counter-clockwise arc starting at angle t0; a t1 beyond
                // 2π makes the sweep run past the X axis.
                case HmCircle3D c: return new HmArc3D(c.Center.Clone(), c.Radius, i_t0, i_t1 - i_t0);
                case HmPolyline2D p: return SubPolyline(p, i_t0, i_t1);
                case HmPolyline3D p3:
                    var res = new HmPolyline3D();
                    // Each break (both ends plus the interior vertices) becomes one vertex,
                    // interpolated in 3D by Point3At.
                    foreach (double t in Breaks(i_t0, i_t1))
                        res.Vertices.Add(Point3At(p3, t));
                    return res;
            }
            // Types without a case give null.
            return null;
        }

        /// <summary>i_t0, 그 사이의 정수(정점), i_t1</summary>
        static List<double> Breaks(double i_t0, double i_t1)
        {
            // For example, t0 = 0.3 and t1 = 2.7 give [0.3, 1, 2, 2.7], and t0 = 1 gives [1, 2,
            // 2.7]. Integers within Tol of either end are skipped, so no near-zero-length piece
            // appears.
            var res = new List<double> { i_t0 };
            for (double k = Math.Floor(i_t0 + Tol) + 1; k < i_t1 - Tol; k++) res.Add(k);
            res.Add(i_t1);
            return res;
        }

        static HmPolyline2D SubPolyline(HmPolyline2D i_poly, double i_t0, double i_t1)
        {
            // The piece keeps the source elevation.
            var res = new HmPolyline2D { Elevation = i_poly.Elevation };
            int segs = i_poly.SegmentCount;
            var ts = Breaks(i_t0, i_t1);
            for (int k = 0; k < ts.Count; k++)
            {
                // On closed polylines the vertex position is wrapped modulo the segment count, so
                // 2.5 to 4.5 on a four-segment ring continues from vertex 0. The unwrapped t still
                // sets the bulge fractions.
                double t = ts[k], w = i_poly.IsClosed ? t % segs : t;
                double bulge = 0;
                if (k < ts.Count - 1)
                {
                    // The bulge comes from the segment the break starts in. Tol keeps a break that
                    // sits on an integer in that segment rather than the previous one, and % segs
                    // wraps the index on closed rings.
                    double b = i_poly.GetBulge((int)Math.Floor(t + Tol) % segs);
                    // A bulge is tan(sweep/4), so keeping a fraction f of the segment scales the
                    // quarter-angle. For example, b = 1 (a half circle) cut to f = 0.5 gives
                    // tan(π/8) ≈ 0.414, a quarter circle. The last vertex keeps bulge 0.
                    bulge = Constants.EqualsZero(b) ? 0 : Math.Tan(Math.Atan(b) * (ts[k + 1] - t));
                }
                res.AddVertex(new HmVertex2D(i_poly.Point2DByParameter(w, 0), bulge));
            }
            return res;
        }

        /// <summary>직선 구간만 있는 3차원 폴리라인의 매개변수 위치 (Z 보간)</summary>
        static HmPoint3D Point3At(HmPolyline3D i_poly, double i_t)
        {
            // An open polyline with n vertices has n - 1 segments; a closed one has n, the last
            // joining back to vertex 0.
            int n = i_poly.VertexCount, segs = i_poly.IsClosed ? n : n - 1;
            if (i_poly.IsClosed) i_t %= segs;
            // Capping the index puts t equal to the end on the last segment with fraction 1. For
            // example, an open polyline with 4 vertices and t = 3 gives seg 2 and fraction 1.
            int seg = Math.Min((int)Math.Floor(i_t), segs - 1);
            HmPoint3D a = i_poly.Vertices[seg], b = i_poly.Vertices[(seg + 1) % n];
            return a + new HmVector3D(a, b) * (i_t - seg);
        }

        /// <summary>
        /// 점을 곡선에 투영한 매개변수(시작점 기준). 선분 0~1, 호는 시작점에서 잰 각(SweepAngle과 같은 부호),
        /// 원은 X축에서 잰 각, 폴리라인은 구간번호+구간 안 비율. 계산할 수 없는 도형이면 false.
        /// </summary>
        public static bool ParameterToStart(HmPoint2D i_pt, HmGEntity i_ent, ref double o_param)
        {
            var curve = AsCurve(i_ent);
            if (!IsCurve(curve)) return false;
            o_param = ParamOf(curve, i_pt);
            // ParamOf always returns an unsigned value, so clockwise arcs are negated here to
            // match the sign of SweepAngle.
            if ((curve is HmArc2D a && a.SweepAngle < 0) || (curve is HmArc3D a3 && a3.SweepAngle < 0))
                o_param = -o_param;
            return true;
        }

        /// <summary>선분 위 점들을 시작점에서 가까운 순으로 정렬</summary>
        public static void SortLine(HmLine2D i_line, List<HmPoint2D> io_pts)
        {
            // Points are sorted by their unclamped line parameter, so points before the start sort
            // first and points past the end sort last. OrderBy is stable, so ties keep their input
            // order. The list is refilled in place, so the caller's list sees the new order.
            var sorted = io_pts.OrderBy(p => LineParam(i_line, p)).ToList();
            io_pts.Clear();
            io_pts.AddRange(sorted);
        }

        /// <summary>호 위 점들을 시작점에서 진행방향 순으로 정렬하고, 각 점의 각(StartAngle + 부호 있는 진행각)을 o_angles에 채움</summary>
        public static void SortArc(HmArc2D i_arc, List<HmPoint2D> io_pts, List<double> o_angles)
        {
            int dir = i_arc.SweepAngle >= 0 ? 1 : -1;
            // Sorting uses the unsigned angle from the start in the arc's direction, so points off
            // the arc get values above |SweepAngle| and sort after the points on it.
            var sorted = io_pts.Select(p => new { p, t = i_arc.ParameterOf(p) }).OrderBy(x => x.t).ToList();
            io_pts.Clear();
            o_angles.Clear();
            foreach (var x in sorted)
            {
                io_pts.Add(x.p);
                // The angle is signed back. For example, on a clockwise arc at StartAngle π/2, a
                // point a quarter turn along gets π/2 - π/2 = 0.
                o_angles.Add(i_arc.StartAngle + dir * x.t);
            }
        }

        /// <summary>전역 좌표를 평면(원점, X축, 평면 Y축 = Z × X, Z축)의 좌표로 바꿈</summary>
        public static void GCS2UCS(ref double io_x, ref double io_y, ref double io_z, HmPlane3D i_plane)
        {
            // Each output is the dot product of the offset from the plane origin with one plane
            // axis direction.
            var v = new HmVector3D(i_plane.Origin, new HmPoint3D(io_x, io_y, io_z));
            io_x = HmVector3D.Dot(v, i_plane.AxisX.Normal);
            io_y = HmVector3D.Dot(v, i_plane.InPlaneAxisY);
            io_z = HmVector3D.Dot(v, i_plane.AxisZ.Normal);
        }

        /// <summary>벡터 (x, y)의 X축 기준 각. i_inDegree면 도, i_positive면 [0, 2π) 아니면 (-π, π]</summary>
        public static double Angle(double i_x, double i_y, bool i_inDegree, bool i_positive)
        {
            double ang = Math.Atan2(i_y, i_x);
            // Atan2 gives (-π, π]; adding 2π to negatives maps, for example, -π/2 to 3π/2.
            if (i_positive && ang < 0) ang += 2 * Math.PI;
            return i_inDegree ? ang.RadToDeg() : ang;
        }
    }
}
