// Stand-in for Teigha.Geometry.LineSegment2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A segment in the plane; parameter 0 at the start, 1 at the end.</summary>
  public partial class LineSegment2d : LinearEntity2d
  {
    public LineSegment2d(Point2d point1, Point2d point2) : base(point1, point2) { }

    internal override double StartParam => 0;
    internal override double EndParam => 1;
  }
}
