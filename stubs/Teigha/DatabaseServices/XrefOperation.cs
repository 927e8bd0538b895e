// Stand-in for Teigha.DatabaseServices.XrefOperation (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.DatabaseServices
{
  public enum XrefOperation
  {
    XrefAttachOperation,
    XrefBindOperation,
    XrefDetachOperation,
    XrefOverlayOperation,
    XrefPathOperation,
    XrefReloadOperation,
    XrefResolveOperation,
    XrefUnloadOperation,
  }
}
