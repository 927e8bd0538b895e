// Stand-in for Teigha.DatabaseServices.LayoutCopiedEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void LayoutCopiedEventHandler(object sender, LayoutCopiedEventArgs e);
}
