// Stand-in for Teigha.Geometry.Line3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>An unbounded line through two points.</summary>
  public partial class Line3d : LinearEntity3d
  {
    public Line3d(Point3d point1, Point3d point2) : base(point1, point2) { }

    internal override double StartParam => -1e6;
    internal override double EndParam => 1e6;

    public override bool HasStartPoint => false;
    public override bool HasEndPoint => false;

    public override Curve3d GetReverseParameterCurve() => new Line3d(m_origin, m_origin - m_direction);
  }
}
