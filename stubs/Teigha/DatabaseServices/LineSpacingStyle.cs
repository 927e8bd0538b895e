// Stand-in for Teigha.DatabaseServices.LineSpacingStyle (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum LineSpacingStyle
  {
    AtLeast = 1,
    Exactly = 2,
  }
}
