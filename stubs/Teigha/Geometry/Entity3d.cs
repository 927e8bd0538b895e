// Stand-in for Teigha.Geometry.Entity3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public abstract partial class Entity3d : Teigha.Runtime.DisposableWrapper
  {
  }
}
