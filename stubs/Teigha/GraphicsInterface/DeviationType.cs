// Stand-in for Teigha.GraphicsInterface.DeviationType (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.GraphicsInterface
{
  public enum DeviationType
  {
  }
}
