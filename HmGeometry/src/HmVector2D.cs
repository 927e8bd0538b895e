/*
 * Holds a 2D vector as mutable X and Y doubles and provides length, unit vector, counter-clockwise
 * angle, cross and dot products, and operators that each build a new vector instead of changing an
 * operand. Equality treats components closer than Constants.Tolerance_LowLength as equal. The hash
 * is taken from HmPoint2D.HashOf with Z fixed at 0, so this type and HmVector3D share one hashing
 * routine.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 2차원 벡터
    /// </summary>
    public class HmVector2D
    {
        public double X { get; set; }
        public double Y { get; set; }

        public HmVector2D() { }
        public HmVector2D(double i_x, double i_y) { X = i_x; Y = i_y; }
        /// <summary>i_from에서 i_to로 향하는 벡터</summary>
        public HmVector2D(HmPoint2D i_from, HmPoint2D i_to) : this(i_to.X - i_from.X, i_to.Y - i_from.Y) { }

        public static HmVector2D AxisX => new HmVector2D(1, 0);
        public static HmVector2D AxisY => new HmVector2D(0, 1);

        public double Length() => Math.Sqrt(X * X + Y * Y);
        public double AbsoluteValue => Length();

        /// <summary>단위벡터 (길이 0이면 영벡터)</summary>
        public HmVector2D Normal
        {
            get
            {
                double len = Length();
                // A length under the tolerance yields the zero vector instead of dividing by
                // almost nothing; (3, 4) has length 5 and gives (0.6, 0.8).
                return len < Constants.Tolerance_LowLength ? new HmVector2D() : new HmVector2D(X / len, Y / len);
            }
        }

        /// <summary>X축으로부터 반시계방향 각도 [0, 2π)</summary>
        public double GetRad2PI
        {
            get
            {
                double ang = Math.Atan2(Y, X);
                // Atan2 returns values in (-π, π], so negative angles are moved up by 2π: (0, -1)
                // gives -π/2, which is returned as 3π/2.
                return ang < 0 ? ang + 2 * Math.PI : ang;
            }
        }

        /// <summary>외적의 Z 성분</summary>
        public double Cross(HmVector2D i_v) => X * i_v.Y - Y * i_v.X;
        public static double Dot(HmVector2D i_v1, HmVector2D i_v2) => i_v1.X * i_v2.X + i_v1.Y * i_v2.Y;

        public static HmVector2D operator +(HmVector2D a, HmVector2D b) => new HmVector2D(a.X + b.X, a.Y + b.Y);
        public static HmVector2D operator -(HmVector2D a, HmVector2D b) => new HmVector2D(a.X - b.X, a.Y - b.Y);
        public static HmVector2D operator -(HmVector2D a) => new HmVector2D(-a.X, -a.Y);
        public static HmVector2D operator *(HmVector2D a, double s) => new HmVector2D(a.X * s, a.Y * s);
        public static HmVector2D operator *(double s, HmVector2D a) => a * s;

        /// <summary>성분별로 허용오차 안이면 같음</summary>
        public static bool operator ==(HmVector2D a, HmVector2D b)
        {
            // Two nulls compare equal and null never equals a vector, so components are read only
            // when both sides exist.
            if (a is null || b is null) return a is null && b is null;
            return Math.Abs(a.X - b.X) < Constants.Tolerance_LowLength && Math.Abs(a.Y - b.Y) < Constants.Tolerance_LowLength;
        }
        public static bool operator !=(HmVector2D a, HmVector2D b) => !(a == b);
        public override bool Equals(object obj) => obj is HmVector2D v && this == v;
        public override int GetHashCode() => HmPoint2D.HashOf(X, Y, 0);
    }
}
