// Stand-in for Teigha.DatabaseServices.LayoutEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void LayoutEventHandler(object sender, LayoutEventArgs e);
}
