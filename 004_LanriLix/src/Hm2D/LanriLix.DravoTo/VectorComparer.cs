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
        readonly int p1 = 73856093;
        readonly int p2 = 19349663;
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
            if (obj.X == 0 && obj.Y == 0) return 0;
            long ix = (long)System.Math.Truncate(obj.X / tolerance);
            long iy = (long)System.Math.Truncate(obj.Y / tolerance);
            return (int)(ix * p1 ^ iy * p2);
        }
    }
}
