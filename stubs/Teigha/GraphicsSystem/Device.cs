// Stand-in for Teigha.GraphicsSystem.Device (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  public partial class Device : Teigha.Runtime.RXObject
  {
  }
}
