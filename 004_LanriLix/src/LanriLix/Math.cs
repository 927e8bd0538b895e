/*
 * Geometric helpers for the segment graph: a ray-versus-box test, intersection of lines and arcs
 * in every pairing, and tangent directions, angles and range tests. The IntersectWith overloads
 * dispatch on Bulge or runtime type down to line–line, line–arc and arc–arc cores. These solve on
 * the full lines and circles, then keep only points inside each line's range and each arc's swept
 * angle. Points are appended to the caller's list, and the result reports whether this call added
 * any.
 */
using System;
using System.Collections.Generic;
using HmGeometry;

namespace LanriLix
{
    public static class HmGExtension
    {

        /*-------------------------------------------------------------------------*/
        public static bool IntersectRay(this HmBounds2D bounds, HmPoint2D origin, HmVector2D direction)
        {
            // Slab test giving, per axis, the ray parameters at the two box edges. A hit needs
            // both intervals to reach past the origin and to overlap. Example: origin (0,0),
            // direction (1,1), x from 2 to 4 and y from 1 to 3 give [2,4] and [1,3], so true.
            if (System.Math.Abs(direction.X) < HmGeometry.Constants.Tolerance_LowLength)
            {
                if (origin.X < bounds.xMin || origin.X > bounds.xMax)
                    return false;
            }
            double x = 1 / direction.X;
            var v1 = (bounds.xMin - origin.X) * x;
            var v2 = (bounds.xMax - origin.X) * x;
            if (v1 > v2)
            {
                double temp = v1;
                v1 = v2;
                v2 = temp;
            }
            // The whole X slab lies behind the origin, so the ray cannot reach the box.
            if (v2 < -Constants.Tolerance_LowLength)
                return false;
            //-------------------------------------------
            if (System.Math.Abs(direction.Y) < HmGeometry.Constants.Tolerance_LowLength)
            {
                if (origin.Y < bounds.yMin || origin.Y > bounds.yMax)
                    return false;
            }
            x = 1 / direction.Y;
            var v3 = (bounds.yMin - origin.Y) * x;
            var v4 = (bounds.yMax - origin.Y) * x;
            if (v3 > v4)
            {
                double temp = v3;
                v3 = v4;
                v4 = temp;
            }
            // Same check for Y; after it the intervals must overlap, so one starting after the
            // other ends means a miss.
            if (v4 < -Constants.Tolerance_LowLength)
                return false;
            //-------------------------------------------
            if (v1 > v4 || v3 > v2)
                return false;
            return true;
        }


        /*-------------------------------------------------------------------------*/
        #region Segment交点运算
        public static bool IntersectWith(this HmSegment segment1, HmSegment segment2, ref List<HmPoint2D> intersects)
        {
            // Chooses the core from Bulge, the rule the segment constructor uses to build its
            // geometry, so each cast finds the expected type. A mixed pair is always solved with
            // the line as receiver.
            if (segment1.Bulge == 0)
            {
                //Line与
                if (segment2.Bulge == 0)
                {
                    // Resolves to the HmGEntity overload, which appends at most one point.
                    return ((HmLine2D)segment1).IntersectWith((HmLine2D)segment2, ref intersects);
                }
                else
                {
                    HmArc2D arc = (HmArc2D)segment2;
                    return ((HmLine2D)segment1).IntersectWith(arc, ref intersects);
                }
            }
            else
            {
                //Arc与
                HmArc2D thisArc = (HmArc2D)segment1;
                if (segment2.Bulge == 0)
                {
                    return ((HmLine2D)segment2).IntersectWith(thisArc, ref intersects);
                }
                else
                {
                    HmArc2D arc = (HmArc2D)segment2;
                    return thisArc.IntersectWith(arc, ref intersects);
                }
            }
        }
        /// <summary>
        /// An unrecognised first geometry type gives false with the list unchanged.
        /// </summary>
        public static bool IntersectWith(this HmGEntity gEnt1, HmGEntity gEnt2, ref List<HmPoint2D> intersects)
        {
            if (gEnt1 is HmLine2D)
            {
                return (gEnt1 as HmLine2D).IntersectWith(gEnt2, ref intersects);
            }
            else if (gEnt1 is HmArc2D)
            {
                return (gEnt1 as HmArc2D).IntersectWith(gEnt2, ref intersects);
            }
            return false;
        }

        /// <summary>
        /// A second line adds at most one point; an arc goes to the line–arc core with the same ray
        /// flag.
        /// </summary>
        public static bool IntersectWith(this HmLine2D line1, HmGEntity gEnt, ref List<HmPoint2D> intersects, bool isRay = false)
        {
            if (gEnt is HmLine2D)
            {
                if (line1.IntersectWith(gEnt as HmLine2D, out HmPoint2D intersect,isRay))
                {
                    intersects.Add(intersect);
                    return true;
                }
            }
            else if (gEnt is HmArc2D)
            {
                return line1.IntersectWith(gEnt as HmArc2D, ref intersects, isRay);
            }
            return false;
        }

        /// <summary>
        /// Crossing lines are solved on their infinite extensions, then clipped to both segments,
        /// with line1 optionally a ray from its start. Example: (0,0)-(4,0) against (2,-1)-(2,1)
        /// keeps (2,0), but against (2,1)-(2,3) it is dropped. Parallel lines use the overlap test.
        /// </summary>
        public static bool IntersectWith(this HmLine2D line1, HmLine2D line2, out HmPoint2D intersect, bool line1IsRay = false)
        {
            if (!IntersectXLine(line1, line2, out intersect))
            {
                return IntersectParallelSegment(line1, line2, out intersect);
            }
            else
            {
                if (!IsInsideRange(intersect, line1, line1IsRay) || !IsInsideRange(intersect, line2, false))
                    intersect = null;
            }
            return intersect != null;
        }
        /// <summary>
        /// The perpendicular foot from the centre picks miss, tangent or two crossings on the full
        /// circle. Candidates must lie in the line's range and the arc's sweep. The starting count
        /// makes the result reflect only points added here.
        /// </summary>
        public static bool IntersectWith(this HmLine2D line, HmArc2D arc, ref List<HmPoint2D> intersects, bool isRay = false)
        {

            var p = arc.Center;
            var r = arc.Radius;
            int countIntersect_old = intersects.Count;

            double dis = DistancePointToLine(p, line, out HmPoint2D foot);
            //相离，无交点
            if (dis > r + Constants.Tolerance_LowLength)
                return false;
            //相切，一个交点
            if (dis > r - Constants.Tolerance_LowLength)
            {
                // Within the tolerance band around r the line touches the circle, so the foot is
                // the only candidate.
                if (IsInsideRange(foot, line, isRay) && IsInsideAngle(foot, arc))
                    intersects.Add(foot);
            }
            else
            {
                //相交，两个交点
                double length = System.Math.Sqrt(r * r - dis * dis);
                // The half chord is sqrt(r² − dis²), so r = 5 and dis = 3 give 4, stepped both
                // ways from the foot.
                HmVector2D direction = line.Direction;
                HmPoint2D ins1 = foot + direction * length;
                HmPoint2D ins2 = foot - direction * length;
                if (IsInsideRange(ins1, line, isRay) && IsInsideAngle(ins1, arc))
                    intersects.Add(foot + direction * length);
                if (IsInsideRange(ins2, line, isRay) && IsInsideAngle(ins2, arc))
                    intersects.Add(foot - direction * length);
            }
            return intersects.Count - countIntersect_old > 0;
        }
        public static bool IntersectWith(this HmArc2D arc1, HmGEntity gEnt, ref List<HmPoint2D> intersects)
        {
            if (gEnt is HmLine2D)
            {
                return (gEnt as HmLine2D).IntersectWith(arc1, ref intersects);
            }
            else if (gEnt is HmArc2D)
            {
                return arc1.IntersectWith(gEnt as HmArc2D, ref intersects);
            }
            return false;
        }
        /// <summary>
        /// Concentric centres, circles too far apart and one circle inside the other all give
        /// false. Only outside tangency has its own branch, placing the point r1 from p1 toward p2.
        /// </summary>
        public static bool IntersectWith(this HmArc2D arc1, HmArc2D arc2, ref List<HmPoint2D> intersects)
        {
            var p1 = arc1.Center;
            var r1 = arc1.Radius;
            var p2 = arc2.Center;
            var r2 = arc2.Radius;
            var d = (p2 - p1).Length();
            int countIntersect_old = intersects.Count;
            //同心
            if (d < Constants.Tolerance_LowLength)
                return false;
            //相离
            if (d > r1 + r2 + Constants.Tolerance_LowLength)
                return false;
            //相切-外切
            if (d > r1 + r2 - Constants.Tolerance_LowLength)
            {
                HmPoint2D ins = p1 + r1 * (p2 - p1).Normal;
                if (IsInsideAngle(ins, arc1) && IsInsideAngle(ins, arc2))
                    intersects.Add(ins);
            }
            //包含
            else if (d < System.Math.Abs(r1 - r2) - Constants.Tolerance_LowLength)
            {
                return false;
            }
            //相交 两个交点
            else
            {
                //公式法，获取交点
                HmVector2D V1 = (p2 - p1).Normal;
                // x1 runs from p1 along the centre line to the chord and y1 is the half chord;
                // radii 5 and 5 with d = 8 give x1 = 4 and y1 = 3.
                double x1 = (r1 * r1 - r2 * r2 + d * d) / (2 * d);
                double y1 = System.Math.Sqrt(r1 * r1 - x1 * x1);
                var ins1 = new HmPoint2D(p1.X + x1 * V1.X - y1 * V1.Y, p1.Y + x1 * V1.Y + y1 * V1.X);
                var ins2 = new HmPoint2D(p1.X + x1 * V1.X + y1 * V1.Y, p1.Y + x1 * V1.Y - y1 * V1.X);
                if (IsInsideAngle(ins1, arc1) && IsInsideAngle(ins1, arc2))
                    intersects.Add(ins1);
                if (IsInsideAngle(ins2, arc1) && IsInsideAngle(ins2, arc2))
                    intersects.Add(ins2);
            }
            return intersects.Count - countIntersect_old > 0;
        }

        //-------------------------------------------------------------------------------*/
        public static double DistancePointToLine(this HmPoint2D point, HmLine2D line, out HmPoint2D intersect)
        {
            // The dot product gives the step along Direction from StartPoint, and the foot is
            // returned through intersect. The foot may lie outside the segment, so callers test
            // the range themselves.
            double length = HmVector2D.Dot(point - line.StartPoint, line.Direction);
            intersect = line.StartPoint + line.Direction * length;
            return (point - intersect).Length();
        }
        /// <summary>
        /// Like the arc–arc core but for full circles with no angle filter: tangency adds one point
        /// and crossings add two. Radii 5 and 3 at distance 4 give x = 4 and y = 3.
        /// </summary>
        public static bool IntersectCircleCircle(HmPoint2D center1, double radius1, HmPoint2D center2, double radius2, ref List<HmPoint2D> intersects)
        {
            var dis = (center2 - center1).Length();
            //同心
            if (dis < Constants.Tolerance_LowLength)
                return false;
            //相离
            if (dis > radius1 + radius2 + Constants.Tolerance_LowLength)
                return false;
            //相切
            if (dis > radius1 + radius2 - Constants.Tolerance_LowLength)
            {
                //交点固定
                HmPoint2D pnt = center1 + radius1 * (center2 - center1).Normal;
                intersects.Add(pnt);
                return true;
            }
            //包含
            if (dis < System.Math.Abs(radius1 - radius2) - Constants.Tolerance_LowLength)
            {
                return false;
            }
            //两个交点
            else
            {
                HmVector2D R21n = (center2 - center1).Normal;
                double x = (radius1 * radius1 - radius2 * radius2 + dis * dis) / (2 * dis);
                double y = System.Math.Sqrt(radius1 * radius1 - x * x);
                intersects.Add(new HmPoint2D(center1.X + x * R21n.X - y * R21n.Y, center1.Y + x * R21n.Y + y * R21n.X));
                intersects.Add(new HmPoint2D(center1.X + x * R21n.X + y * R21n.Y, center1.Y + x * R21n.Y - y * R21n.X));
                return true;
            }
        }
        #endregion

        /*-------------------------------------------------------------------------*/
        #region Segment角度计算
        //计算segment线段切线角度
        public static HmVector2D GetStartTangentVector(this HmSegment segment)
        {
            // A line's tangent is end minus start, unnormalised. For an arc, the vector from start
            // to centre is crossed with Z, flipped by bulge sign, giving a perpendicular to that
            // radius; (1,0) with positive bulge gives (0,-1).
            if (segment.Bulge != 0)
            {
                int sign = Math.Sign(segment.Bulge);
                HmArc2D arc = (HmArc2D)segment;
                HmVector2D vct = arc.Center - segment.StartVertex.Position;
                HmVector3D t = HmVector3D.Cross(new HmVector3D(vct.X, vct.Y, 0), sign * HmVector3D.AxisZ);
                return new HmVector2D(t.X, t.Y);
            }
            return segment.EndVertex.Position - segment.StartVertex.Position;
        }
        //segment 逆时针弧度回转角度(0~2π)，取起点切线角度
        public static double GetAngle(this HmSegment segment)
        {
            return GetAngle(segment.GetStartTangentVector());
        }
        /// <summary>
        /// Acos gives 0 to π, and the cross product's sign picks theta or 2π minus theta. For a
        /// Normal of (0,-1) the result is 3π/2. A vector along +X has zero cross and comes out as
        /// 2π.
        /// </summary>
        public static double GetAngle(this HmVector2D vector)
        {
            var normal = vector.Normal;
            double theta = Math.Acos(HmVector2D.Dot(HmVector2D.AxisX, normal));
            if (HmVector2D.AxisX.Cross(normal) > 0) return theta;
            return 2 * Math.PI - theta;
        }
        #endregion

        #region 其他数学方法

        /// <summary>
        /// A negative sweep becomes the equivalent counter-clockwise span by moving start to its
        /// other end. The offset is wrapped into [0, 2π) with the angle tolerance. Example: start
        /// π/2, sweep −π/2 gives span 0 to π/2, so π/4 passes and 3π/2 fails.
        /// </summary>
        static bool IsInsideAngle(this HmPoint2D point, HmArc2D arc)
        {
            double diff = (point - arc.Center).GetAngle();
            double start = arc.StartAngle;
            double sweep = arc.SweepAngle;
            if (sweep < 0) start += sweep;
            diff = diff - start;
            while (diff < -Constants.Tolerance_Angle) diff += 2 * Math.PI;
            while (diff >= 2 * Math.PI - Constants.Tolerance_Angle) diff -= 2 * Math.PI;
            return diff <= Math.Abs(arc.SweepAngle) + Constants.Tolerance_Angle;
        }
        /// <summary>
        /// Assumes the point already lies on the line's extension. Segment mode checks the
        /// tolerance-widened endpoint box. Ray mode checks only that the point is not behind the
        /// start, by X or else Y; a zero-length line never passes.
        /// </summary>
        static bool IsInsideRange(this HmPoint2D point, HmLine2D line, bool isRay = false)
        {
            if (isRay)
            {
                var v = line.EndPoint - line.StartPoint;
                if (Math.Abs(v.X) >= Constants.Tolerance_LowLength)
                    return (point.X - line.StartPoint.X) / v.X >= -Constants.Tolerance_LowLength;
                return Math.Abs(v.Y) >= Constants.Tolerance_LowLength
                    && (point.Y - line.StartPoint.Y) / v.Y >= -Constants.Tolerance_LowLength;
            }
            //X-Domain
            var d1 = Math.Min(line.StartPoint.X, line.EndPoint.X);
            var d2 = Math.Max(line.StartPoint.X, line.EndPoint.X);

            if (point.X < d1 - Constants.Tolerance_LowLength ||
                point.X > d2 + Constants.Tolerance_LowLength)
                return false;


            //Y-Domain
            var d3 = Math.Min(line.StartPoint.Y, line.EndPoint.Y);
            var d4 = Math.Max(line.StartPoint.Y, line.EndPoint.Y);
            if (point.Y < d3 - Constants.Tolerance_LowLength ||
                point.Y > d4 + Constants.Tolerance_LowLength)
                return false;
            return true;
        }
        /// <summary>
        /// Solves with 2D cross products; near-parallel gives false. Example: (0,0) along (1,0) and
        /// (2,-1) along (0,1) give scale 2, point (2,0), unclipped.
        /// </summary>
        static bool IntersectXLine(HmLine2D line1, HmLine2D line2, out HmPoint2D intersect)
        {
            intersect = null;
            HmVector2D v0 = line1.Direction;
            HmVector2D v1 = line2.Direction;
            var cross01 = v0.Cross(v1);
            //平行
            if (Math.Abs(cross01) < Constants.Tolerance_LowLength)
                return false;
            HmVector2D v02 = line2.StartPoint - line1.StartPoint;
            var scale = v02.Cross(v1) / cross01;
            intersect = line1.StartPoint + v0 * scale;
            return true;
        }
        /// <summary>
        /// Reorients both segments so p0 and q0 are their lower ends by IsLeft order. They must be
        /// collinear, and neither may end before the other starts. The result is the later lower
        /// end: (0,0)-(4,0) and (2,0)-(6,0) give (2,0).
        /// </summary>
        static bool IntersectParallelSegment(HmLine2D line1, HmLine2D line2, out HmPoint2D intersect)
        {
            intersect = null;
            HmPoint2D p0 = line1.StartPoint;
            HmPoint2D p1 = line1.EndPoint;
            HmPoint2D q0 = line2.StartPoint;
            HmPoint2D q1 = line2.EndPoint;
            if (!IsLeft(p0, p1))
            {
                p0 = line1.EndPoint;
                p1 = line1.StartPoint;
            }
            if (!IsLeft(q0, q1))
            {
                q0 = line2.EndPoint;
                q1 = line2.StartPoint;
            }
            //矢量叉乘
            var cross = (p1 - p0).Normal.Cross((q0 - p0).Normal);
            if (Math.Abs(cross) > Constants.Tolerance_LowLength
                || p0.Equals(q0, Constants.Tolerance_LowLength)
                || IsLeft(p1, q0)
                || IsLeft(q1, p0))
                return false;
            if (IsLeft(p0, q0))
                intersect = q0;
            else
                intersect = p0;
            return true;
        }
        /// <summary>
        /// Orders by X, treating X values within the length tolerance as equal so Y decides.
        /// </summary>
        static bool IsLeft(this HmPoint2D p1, HmPoint2D p2)
        {
            if (Math.Abs(p1.X - p2.X) < Constants.Tolerance_LowLength)
                return p1.Y < p2.Y;
            return p1.X < p2.X;
        }
        #endregion
    }
}
