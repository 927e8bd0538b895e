// Stand-in for Teigha.Geometry.LineSegment3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A segment between two points; parameter 0 at the start, 1 at the end.</summary>
  public partial class LineSegment3d : LinearEntity3d
  {
    public LineSegment3d(Point3d point1, Point3d point2) : base(point1, point2) { }

    internal override double StartParam => 0;
    internal override double EndParam => 1;

    public override Curve3d GetReverseParameterCurve() => new LineSegment3d(EndPoint, StartPoint);
  }
}
