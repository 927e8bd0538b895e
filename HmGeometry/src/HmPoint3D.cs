/*
 * A mutable 3D point that is also an entity. Equality is a per-axis tolerance test, also available
 * against a raw double array, and the hash is shared with HmPoint2D. Bounds and parameter points
 * use only the XY projection. Subtraction returns a point rather than a vector. HmPoint4D inherits
 * this equality without overriding it.
 */
using System;

namespace HmGeometry
{
    /// <summary>
    /// 3차원 점. 허용오차(Constants.Tolerance_LowLength) 안의 점은 같은 점(값 비교, HashSet에 사용)
    /// </summary>
    public class HmPoint3D : HmGEntity
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public HmPoint3D() { }
        /// <summary>
        /// Z defaults to 0, so two-argument calls give points on the XY plane.
        /// </summary>
        public HmPoint3D(double i_x, double i_y, double i_z = 0) { X = i_x; Y = i_y; Z = i_z; }
        /// <summary>
        /// A two-element array gives Z = 0. A shorter array throws on the index.
        /// </summary>
        public HmPoint3D(double[] i_xyz) : this(i_xyz[0], i_xyz[1], i_xyz.Length > 2 ? i_xyz[2] : 0) { }
        public HmPoint3D(HmPoint3D i_pt) : this(i_pt.X, i_pt.Y, i_pt.Z) { }

        public HmPoint2D ToPoint2D => new HmPoint2D(X, Y);
        public HmVector3D ToVector => new HmVector3D(X, Y, Z);
        public double[] ToArray() => new[] { X, Y, Z };
        public HmPoint3D Clone() => new HmPoint3D(X, Y, Z);
        public double GetDistance(HmPoint3D i_other) => new HmVector3D(this, i_other).Length();

        /// <summary>원점 기준으로 축마다 배율을 곱함</summary>
        public void ScaleTransform(double i_sx, double i_sy, double i_sz)
        {
            // Scaling is about the global origin, not any base point, and happens in place. For
            // example, (2,3,4) scaled by (2,2,1) becomes (4,6,4).
            X *= i_sx; Y *= i_sy; Z *= i_sz;
        }

        public bool Equals(HmPoint3D i_other, double i_tol)
            => !(i_other is null) && Math.Abs(X - i_other.X) < i_tol && Math.Abs(Y - i_other.Y) < i_tol && Math.Abs(Z - i_other.Z) < i_tol;
        public bool Equals(HmPoint3D i_other) => Equals(i_other, Constants.Tolerance_LowLength);
        /// <summary>
        /// The array must have at least three elements, so {1,2} returns false here even though the
        /// array constructor accepts it.
        /// </summary>
        public bool Equals(double[] i_xyz) => i_xyz != null && i_xyz.Length >= 3 && Equals(new HmPoint3D(i_xyz));
        /// <summary>
        /// A null array therefore returns true.
        /// </summary>
        public bool NotEquals(double[] i_xyz) => !Equals(i_xyz);
        /// <summary>
        /// An HmPoint4D passes this test, and its W takes no part in the comparison.
        /// </summary>
        public override bool Equals(object obj) => obj is HmPoint3D p && Equals(p);
        public override int GetHashCode() => HmPoint2D.HashOf(X, Y, Z);

        /// <summary>좌표 차 (점으로 반환)</summary>
        public static HmPoint3D operator -(HmPoint3D a, HmPoint3D b) => new HmPoint3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static HmPoint3D operator +(HmPoint3D a, HmPoint3D b) => new HmPoint3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static HmPoint3D operator +(HmPoint3D a, HmVector3D v) => new HmPoint3D(a.X + v.X, a.Y + v.Y, a.Z + v.Z);
        public static HmPoint3D operator /(HmPoint3D a, double s) => new HmPoint3D(a.X / s, a.Y / s, a.Z / s);

        public override HmGEntityType Get_Type() => HmGEntityType.Point3D;
        /// <summary>
        /// Z is ignored, so the box is the XY projection.
        /// </summary>
        public override HmBounds2D Get_Bounds2D() => new HmBounds2D(X, X, Y, Y);
        public override HmGEntity BaseClone() => Clone();
        public override HmPoint2D Point2DByParameter(double i_param, double i_offset) => ToPoint2D;
    }
}
