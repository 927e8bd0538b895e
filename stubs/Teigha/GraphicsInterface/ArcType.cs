// Stand-in for Teigha.GraphicsInterface.ArcType (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.GraphicsInterface
{
  public enum ArcType
  {
  }
}
