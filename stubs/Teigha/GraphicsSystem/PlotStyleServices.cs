// Stand-in for Teigha.GraphicsSystem.PlotStyleServices (ODA Teigha .NET API); not the real product.
using Teigha.PlottingServices;
using Teigha.Runtime;

namespace Teigha.GraphicsSystem
{
  /// <summary>The plot style module: reads a colour-dependent plot style table (.ctb).</summary>
  public partial class PlotStyleServices : RXObject
  {
    /// <summary>
    /// A table of 255 styles. The stand-in does not decode the compressed .ctb format: every style keeps the object's
    /// own colour (ColorMethod.ByColor with the style's index), as "use object colour" does.
    /// </summary>
    public PlotStyleTable LoadPlotStyleTable(StreamBuf stream) => new PlotStyleTable();
  }
}
