// Stand-in for Teigha.DatabaseServices.DimStyleTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DimStyleTableRecord : SymbolTableRecord
  {
  }
}
