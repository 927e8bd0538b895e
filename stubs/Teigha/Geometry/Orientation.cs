// Stand-in for Teigha.Geometry.Orientation (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public enum Orientation
  {
    Clockwise,
    CounterClockwise,
    Colinear,
  }
}
