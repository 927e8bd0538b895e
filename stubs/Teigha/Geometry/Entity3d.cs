// Stand-in for Teigha.Geometry.Entity3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A geometric object in space (math only, no database).</summary>
  public abstract partial class Entity3d : Teigha.Runtime.DisposableWrapper
  {
  }
}
