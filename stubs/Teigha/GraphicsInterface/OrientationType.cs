// Stand-in for Teigha.GraphicsInterface.OrientationType (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.GraphicsInterface
{
  public enum OrientationType
  {
  }
}
