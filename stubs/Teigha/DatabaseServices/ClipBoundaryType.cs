// Stand-in for Teigha.DatabaseServices.ClipBoundaryType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum ClipBoundaryType
  {
    Invalid,
    Rectangle,
    Polygonal,
  }
}
