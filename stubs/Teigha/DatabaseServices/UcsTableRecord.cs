// Stand-in for Teigha.DatabaseServices.UcsTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class UcsTableRecord : SymbolTableRecord
  {
  }
}
