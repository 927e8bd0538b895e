// Stand-in for Teigha.DatabaseServices.Filters.Filter (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices.Filters
{
  /// <summary>A filter kept in a block reference's ACAD_FILTER dictionary.</summary>
  public abstract partial class Filter : DBObject
  {
  }
}
