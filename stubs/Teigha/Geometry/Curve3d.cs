// Stand-in for Teigha.Geometry.Curve3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public abstract partial class Curve3d : Entity3d
  {
  }
}
