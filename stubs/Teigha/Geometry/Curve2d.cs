// Stand-in for Teigha.Geometry.Curve2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A parametric curve in the plane.</summary>
  public abstract partial class Curve2d : Entity2d
  {
    internal abstract double StartParam { get; }
    internal abstract double EndParam { get; }

    public abstract Point2d EvaluatePoint(double param);

    public Point2d StartPoint => EvaluatePoint(StartParam);
    public Point2d EndPoint => EvaluatePoint(EndParam);
  }
}
