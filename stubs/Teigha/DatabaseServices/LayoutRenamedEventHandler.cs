// Stand-in for Teigha.DatabaseServices.LayoutRenamedEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void LayoutRenamedEventHandler(object sender, LayoutRenamedEventArgs e);
}
