// Stand-in for Teigha.Geometry.LinearEntity2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public abstract partial class LinearEntity2d : Curve2d
  {
  }
}
