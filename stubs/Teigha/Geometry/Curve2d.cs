// Stand-in for Teigha.Geometry.Curve2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public abstract partial class Curve2d : Entity2d
  {
  }
}
