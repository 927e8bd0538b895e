// Stand-in for Teigha.DatabaseServices.Wipeout (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Wipeout : RasterImage
  {
  }
}
