// Stand-in for Teigha.DatabaseServices.SymbolTableRecord (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public abstract partial class SymbolTableRecord : DBObject
  {
    public string Name { get; set; } = "";
  }
}
