// Stand-in for Teigha.DatabaseServices.LayerStateEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void LayerStateEventHandler(object sender, LayerStateEventArgs e);
}
