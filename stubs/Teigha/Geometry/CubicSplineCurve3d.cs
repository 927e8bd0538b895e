// Stand-in for Teigha.Geometry.CubicSplineCurve3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A cubic spline through fit points (the stand-in never produces one; spline entities give NURBS curves).</summary>
  public abstract partial class CubicSplineCurve3d : SplineEntity3d
  {
  }
}
