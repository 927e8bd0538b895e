// Stand-in for Teigha.DatabaseServices.RasterImageDef (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class RasterImageDef : DBObject
  {
  }
}
