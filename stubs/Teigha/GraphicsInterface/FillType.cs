// Stand-in for Teigha.GraphicsInterface.FillType (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.GraphicsInterface
{
  public enum FillType
  {
  }
}
