// Stand-in for Teigha.Geometry.CubicSplineCurve3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class CubicSplineCurve3d : SplineEntity3d
  {
  }
}
