// Stand-in for Teigha.Geometry.Point2d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  public partial struct Point2d : IFormattable
  {
    public Point2d(double x, double y) { X = x; Y = y; }

    public double X { get; }
    public double Y { get; }

    public double GetDistanceTo(Point2d point) => GetVectorTo(point).Length;

    public Vector2d GetVectorTo(Point2d point) => point - this;

    public bool IsEqualTo(Point2d point) => GetDistanceTo(point) <= Tolerance.Global.EqualPoint;

    public static Point2d operator +(Point2d p, Vector2d v) => new Point2d(p.X + v.X, p.Y + v.Y);
    public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
    public static bool operator ==(Point2d a, Point2d b) => a.X == b.X && a.Y == b.Y;
    public static bool operator !=(Point2d a, Point2d b) => !(a == b);

    public override bool Equals(object obj) => obj is Point2d p && p == this;

    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397);

    public override string ToString() => ToString(null, null);

    public string ToString(string format, IFormatProvider provider) => "(" + X.ToString(format, provider) + "," + Y.ToString(format, provider) + ")";

    internal double x => X;
    internal double y => Y;
  }
}
