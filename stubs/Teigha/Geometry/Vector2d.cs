// Stand-in for Teigha.Geometry.Vector2d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  public partial struct Vector2d : IFormattable
  {
    public Vector2d(double x, double y) { X = x; Y = y; }

    public double X { get; }
    public double Y { get; }

    public double Length => Math.Sqrt(X * X + Y * Y);

    public Vector2d GetNormal()
    {
      double len = Length;
      return len == 0 ? this : this / len;
    }

    public double DotProduct(Vector2d v) => X * v.X + Y * v.Y;

    public static Vector2d operator +(Vector2d a, Vector2d b) => new Vector2d(a.X + b.X, a.Y + b.Y);
    public static Vector2d operator -(Vector2d a, Vector2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
    public static Vector2d operator *(Vector2d a, double s) => new Vector2d(a.X * s, a.Y * s);
    public static Vector2d operator /(Vector2d a, double s) => new Vector2d(a.X / s, a.Y / s);
    public static bool operator ==(Vector2d a, Vector2d b) => a.X == b.X && a.Y == b.Y;
    public static bool operator !=(Vector2d a, Vector2d b) => !(a == b);

    public override bool Equals(object obj) => obj is Vector2d v && v == this;

    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397);

    public override string ToString() => ToString(null, null);

    public string ToString(string format, IFormatProvider provider) => "(" + X.ToString(format, provider) + "," + Y.ToString(format, provider) + ")";

    internal double m_x => X;
    internal double m_y => Y;
  }
}
