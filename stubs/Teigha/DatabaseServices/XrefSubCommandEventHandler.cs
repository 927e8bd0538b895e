// Stand-in for Teigha.DatabaseServices.XrefSubCommandEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void XrefSubCommandEventHandler(object sender, XrefSubCommandEventArgs e);
}
