// Stand-in for Teigha.Geometry.BoundBlock2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>An axis-aligned rectangle.</summary>
  public partial class BoundBlock2d : Entity2d
  {
    public BoundBlock2d(Point2d point1, Point2d point2)
    {
      Minimum = new Point2d(System.Math.Min(point1.X, point2.X), System.Math.Min(point1.Y, point2.Y));
      Maximum = new Point2d(System.Math.Max(point1.X, point2.X), System.Math.Max(point1.Y, point2.Y));
    }

    internal Point2d Minimum { get; }
    internal Point2d Maximum { get; }
  }
}
