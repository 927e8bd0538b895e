/*
 * Holds a 3D vector as mutable X, Y and Z doubles with length, unit vector, cross and dot
 * products, and operators that each return a new vector. Equality compares every component within
 * Constants.Tolerance_LowLength, and NotEquals runs that same comparison against a three-element
 * array. The hash uses HmPoint2D.HashOf over all three components.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 3차원 벡터
    /// </summary>
    public class HmVector3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public HmVector3D() { }
        public HmVector3D(double i_x, double i_y, double i_z) { X = i_x; Y = i_y; Z = i_z; }
        /// <summary>i_from에서 i_to로 향하는 벡터</summary>
        public HmVector3D(HmPoint3D i_from, HmPoint3D i_to) : this(i_to.X - i_from.X, i_to.Y - i_from.Y, i_to.Z - i_from.Z) { }

        public static HmVector3D AxisX => new HmVector3D(1, 0, 0);
        public static HmVector3D AxisY => new HmVector3D(0, 1, 0);
        public static HmVector3D AxisZ => new HmVector3D(0, 0, 1);

        public double Length() => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>단위벡터 (길이 0이면 영벡터)</summary>
        public HmVector3D Normal
        {
            get
            {
                double len = Length();
                // A length under the tolerance yields the zero vector instead of dividing by
                // almost nothing; (0, 3, 4) gives (0, 0.6, 0.8).
                return len < Constants.Tolerance_LowLength ? new HmVector3D() : new HmVector3D(X / len, Y / len, Z / len);
            }
        }

        public double[] ToArray() => new[] { X, Y, Z };
        /// <summary>성분 배열과 허용오차 이상 다르면 true</summary>
        public bool NotEquals(double[] i_xyz) => !(this == new HmVector3D(i_xyz[0], i_xyz[1], i_xyz[2]));

        /// <summary>
        /// The order is right-handed: Cross(AxisX, AxisY) = (0·0 − 0·1, 0·0 − 1·0, 1·1 − 0·0) =
        /// AxisZ, and swapping the arguments negates the result.
        /// </summary>
        public static HmVector3D Cross(HmVector3D a, HmVector3D b) => new HmVector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static double Dot(HmVector3D a, HmVector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public static HmVector3D operator -(HmVector3D a, HmVector3D b) => new HmVector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static HmVector3D operator -(HmVector3D a) => new HmVector3D(-a.X, -a.Y, -a.Z);
        public static HmVector3D operator *(HmVector3D a, double s) => new HmVector3D(a.X * s, a.Y * s, a.Z * s);
        public static HmVector3D operator *(double s, HmVector3D a) => a * s;
        /// <summary>
        /// A zero divisor is not checked; double division then gives infinite or NaN components
        /// rather than an exception.
        /// </summary>
        public static HmVector3D operator /(HmVector3D a, double s) => new HmVector3D(a.X / s, a.Y / s, a.Z / s);

        /// <summary>성분별로 허용오차 안이면 같음</summary>
        public static bool operator ==(HmVector3D a, HmVector3D b)
        {
            // Two nulls compare equal and null never equals a vector, so components are read only
            // when both sides exist.
            if (a is null || b is null) return a is null && b is null;
            return Math.Abs(a.X - b.X) < Constants.Tolerance_LowLength && Math.Abs(a.Y - b.Y) < Constants.Tolerance_LowLength
                && Math.Abs(a.Z - b.Z) < Constants.Tolerance_LowLength;
        }
        public static bool operator !=(HmVector3D a, HmVector3D b) => !(a == b);
        public override bool Equals(object obj) => obj is HmVector3D v && this == v;
        public override int GetHashCode() => HmPoint2D.HashOf(X, Y, Z);
    }
}
