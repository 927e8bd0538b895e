// Stand-in for Teigha.DatabaseServices.XrefStatus (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum XrefStatus
  {
    NotAnXref,
    Resolved,
    Unloaded,
    Unreferenced,
    FileNotFound,
    Unresolved,
  }
}
