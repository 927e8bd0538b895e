// Stand-in for Teigha.Geometry.PlanarEntity (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public abstract partial class PlanarEntity : Entity3d
  {
  }
}
