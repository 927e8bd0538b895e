// Stand-in for Teigha.GraphicsSystem.RenderMode (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  public enum RenderMode
  {
    k2DOptimized,
    Wireframe,
    HiddenLine,
    FlatShaded,
    GouraudShaded,
  }
}
