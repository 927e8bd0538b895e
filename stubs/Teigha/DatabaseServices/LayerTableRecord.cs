// Stand-in for Teigha.DatabaseServices.LayerTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class LayerTableRecord : SymbolTableRecord
  {
  }
}
