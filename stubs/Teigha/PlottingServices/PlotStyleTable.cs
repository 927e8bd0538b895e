// Stand-in for Teigha.PlottingServices.PlotStyleTable (ODA Teigha .NET API); not the real product.
using Teigha.Colors;

namespace Teigha.PlottingServices
{
  /// <summary>A colour-dependent plot style table: style i is for objects of colour index i + 1.</summary>
  public partial class PlotStyleTable
  {
    public PlotStyleTable()
    {
      PlotStyleArr = new PlotStyle[255];
      for (int i = 0; i < 255; i++) PlotStyleArr[i] = new PlotStyle(new PlotStyleData(Color.FromColorIndex(ColorMethod.ByAci, (short)(i + 1))));
    }

    public PlotStyle[] PlotStyleArr { get; }
  }

  public partial class PlotStyle
  {
    internal PlotStyle(PlotStyleData data) { Data = data; }

    public PlotStyleData Data { get; }
  }

  public partial class PlotStyleData
  {
    internal PlotStyleData(Color color) { Color = color; }

    public Color Color { get; }
  }
}
