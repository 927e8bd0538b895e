// Stand-in for Teigha.DatabaseServices.HatchStyle (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum HatchStyle
  {
    Normal,
    Outer,
    Ignore,
  }
}
