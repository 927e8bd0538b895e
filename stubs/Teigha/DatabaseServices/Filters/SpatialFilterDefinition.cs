// Stand-in for Teigha.DatabaseServices.Filters.SpatialFilterDefinition (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices.Filters
{
  public partial class SpatialFilterDefinition
  {
  }
}
