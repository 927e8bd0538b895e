using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    /// <summary>
    /// 맞춤점을 지나는 스플라인
    /// </summary>
    public class HmGSpline : HmGEntity
    {
        public List<HmPoint4D> FitPoints { get; set; }
        public bool Closed { get; set; }

        public HmGSpline(List<HmPoint4D> i_fitPoints, bool i_closed) { FitPoints = i_fitPoints; Closed = i_closed; }

        public override HmGEntityType Get_Type() => HmGEntityType.Spline;

        /// <summary>맞춤점의 경계</summary>
        public override HmBounds2D Get_Bounds2D()
        {
            var b = new HmBounds2D(FitPoints[0].ToPoint2D, FitPoints[0].ToPoint2D);
            foreach (var p in FitPoints) b.Add(p);
            return b;
        }

        public override HmGEntity BaseClone() => new HmGSpline(FitPoints.Select(p => new HmPoint4D(p.X, p.Y, p.Z, p.W)).ToList(), Closed);
        public override bool IsClose() => Closed;
    }
}
