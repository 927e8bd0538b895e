// Stand-in for Teigha.DatabaseServices.ImageDisplayOptions (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum ImageDisplayOptions
  {
    Show = 1,
    ShowUnAligned = 2,
    Clip = 4,
    Transparent = 8,
  }
}
