// Stand-in for Teigha.DatabaseServices.RasterImage (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class RasterImage : Image
  {
  }
}
