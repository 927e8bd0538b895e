// Stand-in for Teigha.DatabaseServices.TextStyleTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class TextStyleTableRecord : SymbolTableRecord
  {
  }
}
