// Stand-in for Teigha.Geometry.Line2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>An unbounded line in the plane; StartPoint and EndPoint are the two points it was made from.</summary>
  public partial class Line2d : LinearEntity2d
  {
    public Line2d(Point2d point1, Point2d point2) : base(point1, point2) { }

    internal override double StartParam => 0;
    internal override double EndParam => 1;
  }
}
