// Stand-in for Teigha.Geometry.CompositeCurve3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class CompositeCurve3d : Curve3d
  {
  }
}
