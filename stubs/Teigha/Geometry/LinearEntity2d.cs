// Stand-in for Teigha.Geometry.LinearEntity2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A line in the plane through a point with a direction.</summary>
  public abstract partial class LinearEntity2d : Curve2d
  {
    internal Point2d m_origin;
    internal Vector2d m_direction;

    protected LinearEntity2d(Point2d point1, Point2d point2)
    {
      m_origin = point1;
      m_direction = point2 - point1;
    }

    public override Point2d EvaluatePoint(double param) => m_origin + m_direction * param;
  }
}
