// Stand-in for Teigha.DatabaseServices.TextStyleTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class TextStyleTable : SymbolTable
  {
  }
}
