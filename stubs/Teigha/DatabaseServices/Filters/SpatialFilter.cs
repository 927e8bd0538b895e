// Stand-in for Teigha.DatabaseServices.Filters.SpatialFilter (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices.Filters
{
  public partial class SpatialFilter : Filter
  {
  }
}
