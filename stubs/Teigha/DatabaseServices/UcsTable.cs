// Stand-in for Teigha.DatabaseServices.UcsTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class UcsTable : SymbolTable
  {
  }
}
