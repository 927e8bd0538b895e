// Stand-in for Teigha.GraphicsSystem.View (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  public partial class View : Teigha.Runtime.RXObject
  {
  }
}
