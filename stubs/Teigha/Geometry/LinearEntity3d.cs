// Stand-in for Teigha.Geometry.LinearEntity3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public abstract partial class LinearEntity3d : Curve3d
  {
  }
}
