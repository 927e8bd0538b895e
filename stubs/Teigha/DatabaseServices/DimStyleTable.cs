// Stand-in for Teigha.DatabaseServices.DimStyleTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DimStyleTable : SymbolTable
  {
  }
}
