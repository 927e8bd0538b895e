using System.Collections.Generic;
using HmGeometry;

namespace LanriLix
{
    /// <summary>
    /// 顶点比较器
    /// </summary>
    public class VectorComparer : IEqualityComparer<HmPoint2D>
    {
        readonly double tolerance = 1e-6;
        /// <summary>
        /// Two points are equal when both X and Y differ by strictly less than tolerance. With
        /// 1e-6, a gap of exactly 1e-6 counts as different.
        /// </summary>
        public VectorComparer(double tolerance = 1e-6) 
        {
            this.tolerance = tolerance;
        }
        public bool Equals(HmPoint2D x, HmPoint2D y)
        {
            if (System.Math.Abs(x.X - y.X) < tolerance &&
                System.Math.Abs(x.Y - y.Y) < tolerance)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(HmPoint2D obj)
        {
            // points within the tolerance of each other must hash alike, and that equality is not transitive
            return 0;
        }
    }
}
