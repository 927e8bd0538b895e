// Stand-in for Teigha.GraphicsSystem.GsModule (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsSystem
{
  public partial class GsModule : Teigha.Runtime.RXObject
  {
  }
}
