// Stand-in for Teigha.DatabaseServices.RegAppTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class RegAppTable : SymbolTable
  {
  }
}
