// Stand-in for Teigha.DatabaseServices.ViewportTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class ViewportTable : SymbolTable
  {
  }
}
