// Stand-in for Teigha.Colors.ColorMethod (ODA Teigha .NET API); not the real product.
namespace Teigha.Colors
{
  public enum ColorMethod
  {
    ByLayer = 192,
    ByBlock = 193,
    ByColor = 194,
    ByAci = 195,
    None = 200,
    Other = 201,
  }
}
