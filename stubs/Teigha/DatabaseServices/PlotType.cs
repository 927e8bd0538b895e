// Stand-in for Teigha.DatabaseServices.PlotType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum PlotType
  {
    Display,
    Extents,
    Limits,
    View,
    Window,
    Layout,
  }
}
