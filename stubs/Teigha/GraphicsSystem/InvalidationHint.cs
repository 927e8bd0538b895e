// Stand-in for Teigha.GraphicsSystem.InvalidationHint (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  public enum InvalidationHint
  {
    kInvalidateIsolines = 0,
    kInvalidateViewportCache = 1,
    kInvalidateAll = 2,
  }
}
