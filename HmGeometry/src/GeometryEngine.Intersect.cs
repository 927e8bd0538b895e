/*
 * Finds intersection points by breaking each entity into primitives: lines with a range mode, or
 * arcs that may stand for their full circle. Prims does the breaking and can extend open ends.
 * Intersect pairs every primitive of one list with every primitive of the other, dispatches each
 * pair to LineLine, LineArc or ArcArc, and appends only the points not yet in the result. All work
 * is done on XY projections. The public Intersect methods wrap this, and IsOnEntity reuses Prims
 * to test whether a point lies on a shape.
 */
using System;
using System.Collections.Generic;

namespace HmGeometry
{
    /// <summary>
    /// 기하 연산: 교차, 자르기, 모깎기, 정렬, 매개변수, 좌표 변환
    /// </summary>
    public static partial class GeometryEngine
    {
        /// <summary>
        /// This length tolerance is shared by every test in the partial class.
        /// </summary>
        const double Tol = Constants.Tolerance_LowLength;

        /// <summary>선분의 범위: 0 반직선(시작점에서 끝점 쪽으로 무한), 2 선분, 그 밖의 값은 무한 직선</summary>
        const int RayMode = 0, UnboundedMode = 1, SegmentMode = 2;

        /// <summary>교차 계산의 단위: 범위를 가진 선 또는 호(Full이면 원 전체)</summary>
        sealed class Prim
        {
            /// <summary>
            /// Only one of Line or Arc is set, depending on the constructor used; Intersect
            /// dispatches on whether Line is null.
            /// </summary>
            public HmLine2D Line; public int Mode;
            /// <summary>
            /// Full makes OnArc accept every angle, so the arc stands for its whole circle.
            /// </summary>
            public HmArc2D Arc; public bool Full;
            public Prim(HmLine2D i_line, int i_mode) { Line = i_line; Mode = i_mode; }
            public Prim(HmArc2D i_arc, bool i_full) { Arc = i_arc; Full = i_full; }
        }

        /// <summary>
        /// 도형을 선/호 단위로 나눔. i_extend면 열린 도형의 양끝을 늘린 것으로 본다
        /// (선은 무한 직선, 호는 원, 열린 폴리라인은 첫 구간을 뒤로, 끝 구간을 앞으로).
        /// </summary>
        static List<Prim> Prims(HmGEntity i_ent, bool i_extend)
        {
            var res = new List<Prim>();
            switch (i_ent)
            {
                // Extending a line makes it an unbounded line; extending an arc makes it a full
                // circle.
                case HmLine2D l: res.Add(new Prim(l, i_extend ? UnboundedMode : SegmentMode)); break;
                case HmLine3D l3: res.Add(new Prim(l3.ToLine2D, i_extend ? UnboundedMode : SegmentMode)); break;
                case HmArc2D a: res.Add(new Prim(a, i_extend)); break;
                case HmArc3D a3: res.Add(new Prim(a3.ToArc2D, i_extend)); break;
                // A circle becomes a 2π arc at the center's XY position and is always marked Full.
                case HmCircle3D c: res.Add(new Prim(new HmArc2D(c.Center.ToPoint2D, c.Radius, 0, 2 * Math.PI), true)); break;
                case HmPolyline2D p:
                    int n = p.SegmentCount;
                    for (int i = 0; i < n; i++)
                    {
                        var seg = p.GetEntity(i);
                        bool first = i == 0, last = i == n - 1;
                        // A segment keeps its own extent unless extension is requested, the
                        // polyline is open, and the segment is the first or the last.
                        if (!i_extend || p.IsClosed || !(first || last))
                            res.AddRange(Prims(seg, false));
                        else if (seg is HmArc2D sa)
                            res.Add(new Prim(sa, true));
                        else
                        {
                            var sl = (HmLine2D)seg;
                            // A single segment extends both ways and so becomes unbounded. The
                            // first segment is reversed, so its ray runs from its end point back
                            // past the start. The last segment's ray runs forward past its end.
                            if (first && last) res.Add(new Prim(sl, UnboundedMode));
                            else if (first) res.Add(new Prim(new HmLine2D(sl.EndPoint, sl.StartPoint), RayMode));
                            else res.Add(new Prim(sl, RayMode));
                        }
                    }
                    break;
                // A 3D polyline passes the extend flag on; polygons, rectangles and group members
                // are never extended.
                case HmPolyline3D p3: res.AddRange(Prims(p3.ToPolyline2D, i_extend)); break;
                case HmPolygon3D pg: res.AddRange(Prims(pg.ToPolyline2D, false)); break;
                case HmRectangle3D r3: res.AddRange(Prims(r3.ToPolyline2D, false)); break;
                case HmRectangle2D r2:
                    // The 2D rectangle is rebuilt as a closed polyline from its corner vertices.
                    var rp = new HmPolyline2D { Closed = true };
                    foreach (var v in r2.GetRectVertex()) rp.AddVertex(v);
                    res.AddRange(Prims(rp, false));
                    break;
                case HmGroup g:
                    foreach (var e in g.list) res.AddRange(Prims(e, false));
                    break;
            }
            // Types without a case add no primitives, so they produce no intersections.
            return res;
        }

        /// <summary>i_a와 i_b의 교점을 i_res에 더함 (이미 있는 점은 빼고). 더한 개수를 반환</summary>
        static int Intersect(List<Prim> i_a, List<Prim> i_b, List<HmPoint2D> i_res)
        {
            var found = new List<HmPoint2D>();
            foreach (var a in i_a)
            {
                foreach (var b in i_b)
                {
                    // Mixed pairs always pass the line to LineArc first.
                    if (a.Line != null && b.Line != null) LineLine(a, b, found);
                    else if (a.Line != null) LineArc(a, b, found);
                    else if (b.Line != null) LineArc(b, a, found);
                    else ArcArc(a, b, found);
                }
            }
            int count = 0;
            foreach (var p in found)
            {
                // Points are checked against i_res, which also holds the points added earlier in
                // this call. A corner found by two adjacent segments is therefore added once,
                // matched by HmPoint2D.Equals.
                if (!i_res.Exists(x => x.Equals(p)))
                {
                    i_res.Add(p);
                    count++;
                }
            }
            // The count includes only newly added points, so it is zero if every hit was already
            // present.
            return count;
        }

        /// <summary>선 위 매개변수(시작점 0, 끝점 1)가 범위 안인지</summary>
        static bool InRange(Prim i_line, double i_t)
        {
            // Tol is a length but t is a fraction of the line, so the tolerance is scaled. For
            // example, on a 1000-unit line it becomes 1e-9 in t. Max keeps the divisor from
            // reaching zero.
            double tol = Tol / Math.Max(i_line.Line.Length, Tol);
            if (i_line.Mode == SegmentMode) return i_t >= -tol && i_t <= 1 + tol;
            if (i_line.Mode == RayMode) return i_t >= -tol;
            // Any other mode is unbounded.
            return true;
        }

        /// <summary>
        /// Projects onto the unnormalised start-to-end vector. For example, start (0,0), end (2,0)
        /// and point (3,5) give 6/4 = 1.5.
        /// </summary>
        static double LineParam(HmLine2D i_line, HmPoint2D i_pt)
        {
            var d = i_line.EndPoint - i_line.StartPoint;
            return HmVector2D.Dot(i_pt - i_line.StartPoint, d) / HmVector2D.Dot(d, d);
        }

        /// <summary>
        /// Full circles accept any point; otherwise the point's direction from the center must lie
        /// in the arc's angle range.
        /// </summary>
        static bool OnArc(Prim i_arc, HmPoint2D i_pt) => i_arc.Full || i_arc.Arc.ContainsAngle((i_pt - i_arc.Arc.Center).GetRad2PI);

        static void LineLine(Prim i_a, Prim i_b, List<HmPoint2D> i_res)
        {
            var da = i_a.Line.EndPoint - i_a.Line.StartPoint;
            var db = i_b.Line.EndPoint - i_b.Line.StartPoint;
            double denom = da.Cross(db);
            // Scaling Tol by both lengths makes this a test on the sine of the angle rather than
            // on the raw cross product.
            if (Math.Abs(denom) < Tol * da.Length() * db.Length())
                return; // 평행
            var w = i_b.Line.StartPoint - i_a.Line.StartPoint;
            // t and u place the hit at startA + t·da and at startB + u·db; both must be in range.
            double t = w.Cross(db) / denom, u = w.Cross(da) / denom;
            if (InRange(i_a, t) && InRange(i_b, u))
                i_res.Add(i_a.Line.StartPoint + da * t);
        }

        static void LineArc(Prim i_line, Prim i_arc, List<HmPoint2D> i_res)
        {
            var s = i_line.Line.StartPoint;
            var dir = i_line.Line.Direction;
            var c = i_arc.Arc.Center;
            double r = i_arc.Arc.Radius;
            // foot is the projection of the center onto the infinite line; the candidates are
            // filtered by range afterwards.
            var foot = s + dir * HmVector2D.Dot(c - s, dir);
            double dist = (c - foot).Length();
            var cands = new List<HmPoint2D>();
            if (dist > r + Tol) return;
            // A distance within Tol of the radius counts as tangent, giving one point instead of
            // two nearly equal ones.
            if (dist > r - Tol) cands.Add(foot); // 접함
            else
            {
                // h is half the chord length; for example, r = 5 and dist = 3 give h = 4.
                double h = Math.Sqrt(r * r - dist * dist);
                cands.Add(foot - dir * h);
                cands.Add(foot + dir * h);
            }
            foreach (var p in cands)
            {
                if (InRange(i_line, LineParam(i_line.Line, p)) && OnArc(i_arc, p))
                    i_res.Add(p);
            }
        }

        static void ArcArc(Prim i_a, Prim i_b, List<HmPoint2D> i_res)
        {
            HmPoint2D c1 = i_a.Arc.Center, c2 = i_b.Arc.Center;
            double r1 = i_a.Arc.Radius, r2 = i_b.Arc.Radius;
            double d = (c2 - c1).Length();
            // Concentric circles (d < Tol), separate circles and circles inside one another all
            // return nothing.
            if (d < Tol || d > r1 + r2 + Tol || d < Math.Abs(r1 - r2) - Tol)
                return; // 동심, 떨어짐, 포함
            var u = (c2 - c1).Normal;
            var cands = new List<HmPoint2D>();
            // A tangent point lies on the center line at r1 from c1, toward c2 for an outer or
            // larger circle and away from it otherwise.
            if (Math.Abs(d - (r1 + r2)) <= Tol) cands.Add(c1 + u * r1); // 외접
            else if (Math.Abs(d - Math.Abs(r1 - r2)) <= Tol) cands.Add(c1 + u * (r1 > r2 ? r1 : -r1)); // 내접
            else
            {
                // a is the distance from c1 to the chord midpoint; for example, r1 = r2 = 5 and d
                // = 8 give a = 4 and h = 3.
                double a = (r1 * r1 - r2 * r2 + d * d) / (2 * d);
                // Max keeps rounding error from making the square root negative.
                double h = Math.Sqrt(Math.Max(r1 * r1 - a * a, 0));
                var m = c1 + u * a;
                var perp = new HmVector2D(-u.Y, u.X);
                cands.Add(m + perp * h);
                cands.Add(m - perp * h);
            }
            foreach (var p in cands)
            {
                // A candidate must lie within both arcs' angle ranges.
                if (OnArc(i_a, p) && OnArc(i_b, p))
                    i_res.Add(p);
            }
        }

        /// <summary>선분(i_mode: 0 반직선, 2 선분, 그 밖 무한 직선)과 도형의 교점을 더함. 교점이 있으면 true</summary>
        public static bool IntersectLine(HmLine2D i_line, HmGEntity i_other, ref List<HmPoint2D> io_pts, int i_mode)
            => Intersect(new List<Prim> { new Prim(i_line, i_mode) }, Prims(i_other, false), io_pts) > 0;

        /// <summary>호와 도형의 교점을 더함</summary>
        public static bool IntersectArc(HmArc2D i_arc, HmGEntity i_other, ref List<HmPoint2D> io_pts)
            => Intersect(Prims(i_arc, false), Prims(i_other, false), io_pts) > 0;

        /// <summary>호(XY 평면에 투영)와 도형의 교점을 더함</summary>
        public static bool IntersectArc(HmArc3D i_arc, HmGEntity i_other, ref List<HmPoint2D> io_pts)
            => Intersect(Prims(i_arc, false), Prims(i_other, false), io_pts) > 0;

        /// <summary>원과 도형의 교점을 더함</summary>
        public static bool IntersectCircle(HmCircle3D i_circle, HmGEntity i_other, ref List<HmPoint2D> io_pts)
            => Intersect(Prims(i_circle, false), Prims(i_other, false), io_pts) > 0;

        /// <summary>폴리라인과 도형의 교점을 더함. i_extendEnds면 열린 폴리라인의 첫/끝 구간을 바깥으로 늘려 계산</summary>
        public static bool IntersectPolyine(HmPolyline2D i_poly, HmGEntity i_other, ref List<HmPoint2D> io_pts, bool i_extendEnds = false)
            => Intersect(Prims(i_poly, i_extendEnds), Prims(i_other, false), io_pts) > 0;

        /// <summary>두 도형의 교점을 더하고 더한 개수를 반환. i_onBothOperands가 아니면 i_ent를 양끝으로 늘려 계산</summary>
        internal static int Intersect(HmGEntity i_ent, HmGEntity i_other, List<HmPoint2D> io_pts, bool i_onBothOperands)
            => Intersect(Prims(i_ent, !i_onBothOperands), Prims(i_other, false), io_pts);

        /// <summary>점이 도형 위(허용오차 안)에 있는지</summary>
        internal static bool IsOnEntity(HmGEntity i_ent, HmPoint2D i_pt)
        {
            // Primitives are built without extension, so each line is tested as a segment through
            // its clamped closest point.
            foreach (var p in Prims(i_ent, false))
            {
                if (p.Line != null)
                {
                    double t = Math.Min(Math.Max(LineParam(p.Line, i_pt), 0), 1);
                    if ((p.Line.StartPoint + (p.Line.EndPoint - p.Line.StartPoint) * t - i_pt).Length() < Tol) return true;
                }
                else if (Math.Abs((i_pt - p.Arc.Center).Length() - p.Arc.Radius) < Tol && OnArc(p, i_pt)) return true;
            }
            return false;
        }
    }
}
