// Stand-in for Teigha.DatabaseServices.Filters.SpatialFilter (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices.Filters
{
  /// <summary>A clipping boundary of a block reference (XCLIP).</summary>
  public partial class SpatialFilter : Filter
  {
    public SpatialFilterDefinition Definition { get; set; }
  }
}
