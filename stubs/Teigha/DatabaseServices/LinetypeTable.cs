// Stand-in for Teigha.DatabaseServices.LinetypeTable (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class LinetypeTable : SymbolTable
  {
  }
}
