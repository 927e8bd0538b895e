// Stand-in for Teigha.DatabaseServices.BlockTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class BlockTable : SymbolTable
  {
  }
}
