// Stand-in for Teigha.Geometry.SplineEntity3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A spline curve.</summary>
  public abstract partial class SplineEntity3d : Curve3d
  {
  }
}
