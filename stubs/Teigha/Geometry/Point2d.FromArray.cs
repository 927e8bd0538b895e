// Stand-in for Teigha.Geometry.Point2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial struct Point2d
  {
    public Point2d(double[] xy) : this(xy[0], xy[1]) { }

    public double[] ToArray() => new[] { X, Y };

    public bool IsEqualTo(Point2d point, Tolerance tolerance) => GetDistanceTo(point) <= tolerance.EqualPoint;
  }
}
