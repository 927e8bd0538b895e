using System;

namespace HmGeometry
{
    /// <summary>
    /// 축에 나란한 2차원 경계상자
    /// </summary>
    public class HmBounds2D
    {
        public double xMin, xMax, yMin, yMax;

        public HmBounds2D() { }
        public HmBounds2D(double i_xMin, double i_xMax, double i_yMin, double i_yMax)
        {
            xMin = i_xMin; xMax = i_xMax; yMin = i_yMin; yMax = i_yMax;
        }
        /// <summary>두 모서리 점으로 (순서 무관)</summary>
        public HmBounds2D(HmPoint2D i_p1, HmPoint2D i_p2)
            : this(Math.Min(i_p1.X, i_p2.X), Math.Max(i_p1.X, i_p2.X), Math.Min(i_p1.Y, i_p2.Y), Math.Max(i_p1.Y, i_p2.Y)) { }
        public HmBounds2D(HmBounds2D i_src) : this(i_src.xMin, i_src.xMax, i_src.yMin, i_src.yMax) { }

        public HmPoint2D Min => new HmPoint2D(xMin, yMin);
        public HmPoint2D Max => new HmPoint2D(xMax, yMax);
        public HmPoint2D Center => new HmPoint2D((xMin + xMax) / 2, (yMin + yMax) / 2);
        public double Width => xMax - xMin;
        public double Height => yMax - yMin;
        public double LengthX => Width;
        public double LengthY => Height;

        /// <summary>
        /// i_other와의 포함 관계: 0 겹치지 않음, 1 일부 겹침, 2 i_other가 이 상자 안에 모두 들어옴
        /// </summary>
        public int Include(HmBounds2D i_other, double i_tol = Constants.Tolerance_LowLength)
        {
            if (i_other.xMin > xMax + i_tol || i_other.xMax < xMin - i_tol || i_other.yMin > yMax + i_tol || i_other.yMax < yMin - i_tol)
                return 0;
            if (i_other.xMin >= xMin - i_tol && i_other.xMax <= xMax + i_tol && i_other.yMin >= yMin - i_tol && i_other.yMax <= yMax + i_tol)
                return 2;
            return 1;
        }

        /// <summary>점을 포함하도록 넓힘</summary>
        public void Add(HmPoint2D i_pt)
        {
            xMin = Math.Min(xMin, i_pt.X); xMax = Math.Max(xMax, i_pt.X);
            yMin = Math.Min(yMin, i_pt.Y); yMax = Math.Max(yMax, i_pt.Y);
        }
        public void Add(HmPoint3D i_pt) => Add(i_pt.ToPoint2D);
        /// <summary>다른 상자를 포함하도록 넓힘</summary>
        public void Add(HmBounds2D i_other)
        {
            Add(i_other.Min);
            Add(i_other.Max);
        }
    }
}
