// Stand-in for Teigha.DatabaseServices.RasterVariables (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class RasterVariables : DBObject
  {
  }
}
