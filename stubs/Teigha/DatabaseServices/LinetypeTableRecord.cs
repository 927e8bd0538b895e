// Stand-in for Teigha.DatabaseServices.LinetypeTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class LinetypeTableRecord : SymbolTableRecord
  {
  }
}
