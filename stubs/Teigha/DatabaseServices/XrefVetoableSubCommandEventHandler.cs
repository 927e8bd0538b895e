// Stand-in for Teigha.DatabaseServices.XrefVetoableSubCommandEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void XrefVetoableSubCommandEventHandler(object sender, XrefVetoableSubCommandEventArgs e);
}
