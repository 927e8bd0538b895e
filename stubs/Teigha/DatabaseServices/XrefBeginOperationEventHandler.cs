// Stand-in for Teigha.DatabaseServices.XrefBeginOperationEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void XrefBeginOperationEventHandler(object sender, XrefBeginOperationEventArgs e);
}
