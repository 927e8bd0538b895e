// Stand-in for Teigha.GraphicsSystem.SelectionMode (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  public enum SelectionMode
  {
    Point = 0,
    Box = 1,
    Window = 2,
    Crossing = 3,
    Fence = 4,
    WPoly = 5,
    CPoly = 6,
  }
}
