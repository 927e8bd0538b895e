/*
 * A mutable 2D point that is also an entity. Equality is a per-axis tolerance test, and the hash
 * comes from coordinates rounded to 5 decimals, so points that are equal within tolerance usually
 * share a bucket. The arithmetic operators build new points or vectors and leave their operands
 * unchanged. HmPoint3D uses the same HashOf.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 2차원 점. 허용오차(Constants.Tolerance_LowLength) 안의 점은 같은 점(값 비교, HashSet/Distinct에 사용)
    /// </summary>
    public class HmPoint2D : HmGEntity
    {
        public double X { get; set; }
        public double Y { get; set; }

        public HmPoint2D() { }
        public HmPoint2D(double i_x, double i_y) { X = i_x; Y = i_y; }
        /// <summary>
        /// The array needs at least two elements; any extra elements are ignored.
        /// </summary>
        public HmPoint2D(double[] i_xy) : this(i_xy[0], i_xy[1]) { }

        public static HmPoint2D Origin => new HmPoint2D(0, 0);

        public HmPoint3D ToPoint3D => new HmPoint3D(X, Y, 0);
        public HmVector2D ToVector => new HmVector2D(X, Y);
        public double[] ToArray() => new[] { X, Y };
        public HmPoint2D Clone() => new HmPoint2D(X, Y);
        public double GetDistance(HmPoint2D i_other) => (i_other - this).Length();

        /// <summary>
        /// Each axis is checked separately with a strict &lt;, so the region is a square, not a
        /// circle. With tol 0.001, (0,0) and (0.0009,0.0009) are equal even though they are about
        /// 0.00127 apart. A null other gives false.
        /// </summary>
        public bool Equals(HmPoint2D i_other, double i_tol)
            => !(i_other is null) && Math.Abs(X - i_other.X) < i_tol && Math.Abs(Y - i_other.Y) < i_tol;
        public bool Equals(HmPoint2D i_other) => Equals(i_other, Constants.Tolerance_LowLength);
        public override bool Equals(object obj) => obj is HmPoint2D p && Equals(p);
        /// <summary>
        /// Z is passed as 0, so a 2D point hashes the same as a 3D point at the same X and Y with Z
        /// = 0.
        /// </summary>
        public override int GetHashCode() => HashOf(X, Y, 0);

        /// <summary>허용오차보다 거친 격자로 반올림한 좌표의 해시 (허용오차 안의 점은 대개 같은 값)</summary>
        internal static int HashOf(double x, double y, double z)
        {
            // unchecked makes the multiply wrap on overflow instead of throwing in a checked
            // build.
            unchecked
            {
                // Points on either side of a rounding step, for example 0.000004 and 0.000006
                // (rounding to 0 and 0.00001), can be equal within tolerance yet hash differently.
                // A HashSet or Distinct may then keep both.
                int h = Math.Round(x, 5).GetHashCode();
                h = h * 397 ^ Math.Round(y, 5).GetHashCode();
                return h * 397 ^ Math.Round(z, 5).GetHashCode();
            }
        }

        public static HmVector2D operator -(HmPoint2D a, HmPoint2D b) => new HmVector2D(a.X - b.X, a.Y - b.Y);
        public static HmPoint2D operator +(HmPoint2D a, HmVector2D v) => new HmPoint2D(a.X + v.X, a.Y + v.Y);
        public static HmPoint2D operator -(HmPoint2D a, HmVector2D v) => new HmPoint2D(a.X - v.X, a.Y - v.Y);
        public static HmPoint2D operator +(HmPoint2D a, HmPoint2D b) => new HmPoint2D(a.X + b.X, a.Y + b.Y);
        public static HmPoint2D operator /(HmPoint2D a, double s) => new HmPoint2D(a.X / s, a.Y / s);

        public override HmGEntityType Get_Type() => HmGEntityType.Point2D;
        public override HmBounds2D Get_Bounds2D() => new HmBounds2D(X, X, Y, Y);
        public override HmGEntity BaseClone() => Clone();
        /// <summary>
        /// Parameter and offset are ignored; the result is a copy of this point.
        /// </summary>
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset) => Clone();
    }
}
