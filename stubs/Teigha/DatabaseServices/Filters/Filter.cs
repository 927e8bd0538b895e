// Stand-in for Teigha.DatabaseServices.Filters.Filter (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices.Filters
{
  public abstract partial class Filter : DBObject
  {
  }
}
