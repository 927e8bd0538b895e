// Stand-in for Teigha.Geometry.Entity2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public abstract partial class Entity2d : Teigha.Runtime.DisposableWrapper
  {
  }
}
