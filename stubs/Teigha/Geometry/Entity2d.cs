// Stand-in for Teigha.Geometry.Entity2d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A geometric object in the plane (math only).</summary>
  public abstract partial class Entity2d : Teigha.Runtime.DisposableWrapper
  {
  }
}
