// Stand-in for Teigha.GraphicsSystem.LayoutHelperDevice (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  public partial class LayoutHelperDevice : Device
  {
  }
}
