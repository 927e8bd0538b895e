// Stand-in for Teigha.GraphicsInterface.TransparencyMode (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.GraphicsInterface
{
  public enum TransparencyMode
  {
  }
}
