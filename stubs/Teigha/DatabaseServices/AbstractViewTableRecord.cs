// Stand-in for Teigha.DatabaseServices.AbstractViewTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>The base of the table records that store a view (ViewportTableRecord).</summary>
  public abstract partial class AbstractViewTableRecord : SymbolTableRecord
  {
  }
}
