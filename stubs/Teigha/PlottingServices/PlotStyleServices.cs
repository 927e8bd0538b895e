// Stand-in for Teigha.PlottingServices.PlotStyleServices (ODA Teigha .NET API); not the real product.
namespace Teigha.PlottingServices
{
  public static partial class PlotStyleServices
  {
  }
}
