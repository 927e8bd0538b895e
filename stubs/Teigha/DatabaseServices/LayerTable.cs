// Stand-in for Teigha.DatabaseServices.LayerTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class LayerTable : SymbolTable
  {
  }
}
