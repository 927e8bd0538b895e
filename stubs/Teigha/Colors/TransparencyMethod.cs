// Stand-in for Teigha.Colors.TransparencyMethod (ODA Teigha .NET API); not the real product.
namespace Teigha.Colors
{
  public enum TransparencyMethod
  {
    ByLayer,
    ByBlock,
    ByAlpha,
  }
}
