// Stand-in for Teigha.DatabaseServices.ViewportTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class ViewportTableRecord : SymbolTableRecord
  {
  }
}
