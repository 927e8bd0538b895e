// Stand-in for Teigha.DatabaseServices.LayerStateDeletedEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void LayerStateDeletedEventHandler(object sender, LayerStateDeletedEventArgs e);
}
