// Stand-in for Teigha.Geometry.Vector3d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  public partial struct Vector3d : IFormattable
  {
    public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

    public Vector3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2]) { }

    public static Vector3d XAxis => new Vector3d(1, 0, 0);
    public static Vector3d YAxis => new Vector3d(0, 1, 0);
    public static Vector3d ZAxis => new Vector3d(0, 0, 1);

    public double X { get; }
    public double Y { get; }
    public double Z { get; }

    public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

    public Vector3d GetNormal()
    {
      double len = Length;
      return len == 0 ? this : this / len;
    }

    public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;

    public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

    /// <summary>Angle in 0..pi between the two vectors.</summary>
    public double GetAngleTo(Vector3d v) => Math.Atan2(CrossProduct(v).Length, DotProduct(v));

    /// <summary>Angle in 0..2pi from this vector to v, counter-clockwise seen from the tip of the reference vector.</summary>
    public double GetAngleTo(Vector3d v, Vector3d referenceVector)
    {
      double angle = GetAngleTo(v);
      return CrossProduct(v).DotProduct(referenceVector) < 0 ? 2 * Math.PI - angle : angle;
    }

    public Vector3d Negate() => -this;

    public Vector3d TransformBy(Matrix3d m) => m * this;

    public bool IsZeroLength() => Length <= Tolerance.Global.EqualVector;

    public bool IsEqualTo(Vector3d v) => IsEqualTo(v, Tolerance.Global);

    public bool IsEqualTo(Vector3d v, Tolerance tolerance) => (this - v).Length <= tolerance.EqualVector;

    public double[] ToArray() => new[] { X, Y, Z };

    public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
    public static Vector3d operator *(Vector3d a, double s) => new Vector3d(a.X * s, a.Y * s, a.Z * s);
    public static Vector3d operator *(double s, Vector3d a) => a * s;
    public static Vector3d operator /(Vector3d a, double s) => new Vector3d(a.X / s, a.Y / s, a.Z / s);
    public static bool operator ==(Vector3d a, Vector3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
    public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);

    public override bool Equals(object obj) => obj is Vector3d v && v == this;

    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

    public override string ToString() => ToString(null, null);

    public string ToString(string format, IFormatProvider provider) =>
      "(" + X.ToString(format, provider) + "," + Y.ToString(format, provider) + "," + Z.ToString(format, provider) + ")";

    internal unsafe Vector3d(OdGeVector3d* v) : this(((double*)v)[0], ((double*)v)[1], ((double*)v)[2]) { }

    internal double m_x => X;
    internal double m_y => Y;
    internal double m_z => Z;
  }
}
