// Stand-in for Teigha.DatabaseServices.LayerStateRenameEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void LayerStateRenameEventHandler(object sender, LayerStateRenameEventArgs e);
}
