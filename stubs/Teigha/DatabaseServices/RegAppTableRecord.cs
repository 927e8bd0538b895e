// Stand-in for Teigha.DatabaseServices.RegAppTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class RegAppTableRecord : SymbolTableRecord
  {
  }
}
