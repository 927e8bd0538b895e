// Stand-in for Teigha.Geometry.Point3d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  public partial struct Point3d : IFormattable
  {
    public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }

    public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2]) { }

    public static Point3d Origin => new Point3d(0, 0, 0);

    public double X { get; }
    public double Y { get; }
    public double Z { get; }

    public double DistanceTo(Point3d point) => GetVectorTo(point).Length;

    public Vector3d GetVectorTo(Point3d point) => point - this;

    public Point3d TransformBy(Matrix3d m) => m * this;

    public Vector3d GetAsVector() => new Vector3d(X, Y, Z);

    public double[] ToArray() => new[] { X, Y, Z };

    public bool IsEqualTo(Point3d point) => IsEqualTo(point, Tolerance.Global);

    public bool IsEqualTo(Point3d point, Tolerance tolerance) => DistanceTo(point) <= tolerance.EqualPoint;

    public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
    public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
    public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
    public static bool operator !=(Point3d a, Point3d b) => !(a == b);

    public override bool Equals(object obj) => obj is Point3d p && p == this;

    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

    public override string ToString() => ToString(null, null);

    public string ToString(string format, IFormatProvider provider) =>
      "(" + X.ToString(format, provider) + "," + Y.ToString(format, provider) + "," + Z.ToString(format, provider) + ")";

    internal unsafe Point3d(OdGePoint3d* p) : this(((double*)p)[0], ((double*)p)[1], ((double*)p)[2]) { }

    internal double x => X;
    internal double y => Y;
    internal double z => Z;
  }
}
