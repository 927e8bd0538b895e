/*
 * Holds a B-spline as weighted control points, a degree, and closed and fit-point flags. The
 * clamped uniform knot vector is not stored: each read of Knots rebuilds it from the control-point
 * count and the degree. Bounds come from the control points alone. A clone copies each control
 * point together with its weight, so it shares no points with the source.
 */
using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    /// <summary>
    /// 제어점(가중치 W 포함)으로 정한 B-스플라인. 매듭은 양끝이 고정된 균일 매듭.
    /// </summary>
    public class HmGBSpline : HmGEntity
    {
        public List<HmPoint4D> ControlPoints { get; set; }
        public int Degree { get; set; }
        /// <summary>맞춤점으로 만든 곡선인지</summary>
        public bool IsFitPointType { get; set; }
        public bool Closed { get; set; }

        public HmGBSpline(List<HmPoint4D> i_controlPoints, int i_degree, bool i_isFitPointType, bool i_closed)
        {
            ControlPoints = i_controlPoints; Degree = i_degree; IsFitPointType = i_isFitPointType; Closed = i_closed;
        }

        /// <summary>양끝 고정 균일 매듭 (0 … 1), 개수 = 제어점 수 + 차수 + 1</summary>
        public List<double> Knots
        {
            get
            {
                // inner is the number of interior knots. For example, 5 control points at degree 3
                // give inner = 1.
                int n = ControlPoints.Count, inner = n - Degree - 1;
                var res = new List<double>();
                for (int i = 0; i <= Degree; i++) res.Add(0);
                // Tracing 5 points at degree 3 gives 0,0,0,0,0.5,1,1,1,1, which is 9 = 5 + 3 + 1
                // knots. When inner is 0 or less, this loop adds nothing.
                for (int i = 1; i <= inner; i++) res.Add((double)i / (inner + 1));
                for (int i = 0; i <= Degree; i++) res.Add(1);
                return res;
            }
        }

        public override HmGEntityType Get_Type() => HmGEntityType.BSpline;

        /// <summary>제어점의 경계 (곡선은 제어점의 볼록 껍질 안에 있음)</summary>
        public override HmBounds2D Get_Bounds2D()
        {
            // The box is seeded with the first control point, so an empty list throws from the
            // List indexer.
            var b = new HmBounds2D(ControlPoints[0].ToPoint2D, ControlPoints[0].ToPoint2D);
            foreach (var p in ControlPoints) b.Add(p);
            return b;
        }

        public override HmGEntity BaseClone()
            => new HmGBSpline(ControlPoints.Select(p => new HmPoint4D(p.X, p.Y, p.Z, p.W)).ToList(), Degree, IsFitPointType, Closed);
        public override bool IsClose() => Closed;
    }
}
