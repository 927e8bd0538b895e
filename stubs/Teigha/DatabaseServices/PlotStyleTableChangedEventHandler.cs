// Stand-in for Teigha.DatabaseServices.PlotStyleTableChangedEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void PlotStyleTableChangedEventHandler(object sender, PlotStyleTableChangedEventArgs e);
}
