// Stand-in for Teigha.Geometry.PointOnCurve3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A curve with a parameter on it.</summary>
  public partial class PointOnCurve3d : Teigha.Runtime.DisposableWrapper
  {
    public PointOnCurve3d(Curve3d curve, double parameter)
    {
      Curve = curve;
      Parameter = parameter;
    }

    public Curve3d Curve { get; }
    public double Parameter { get; }
    public Point3d Point => Curve.EvaluatePoint(Parameter);
  }
}
