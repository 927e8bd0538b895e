// Stand-in for Teigha.DatabaseServices.PlotSettings (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public enum ShadePlotType { AsDisplayed, Wireframe, Hidden, Rendered, VisualStyle, RenderPreset }

  /// <summary>Page setup: device, paper (name and size in millimetres), style sheet and flags.</summary>
  public partial class PlotSettings : DBObject
  {
    public PlotSettings() { }

    public PlotSettings(bool modelType) { ModelType = modelType; }

    public bool ModelType { get; set; }
    public string PlotConfigurationName { get; internal set; } = "None";
    public string CanonicalMediaName { get; internal set; } = "ISO_A4_(297.00_x_210.00_MM)";
    /// <summary>Paper size in millimetres, as the media name gives it (X its width, Y its height).</summary>
    public Point2d PlotPaperSize { get; internal set; } = new Point2d(297, 210);
    public string CurrentStyleSheet { get; internal set; } = "";
    public PlotRotation PlotRotation { get; set; }
    public bool PlotPlotStyles { get; set; } = true;
    public bool PlotTransparency { get; set; }
    public bool PrintLineweights { get; set; } = true;
    public ShadePlotType ShadePlot { get; set; }

    public void CopyFrom(DBObject other)
    {
      if (!(other is PlotSettings p)) return;
      ModelType = p.ModelType;
      PlotConfigurationName = p.PlotConfigurationName;
      CanonicalMediaName = p.CanonicalMediaName;
      PlotPaperSize = p.PlotPaperSize;
      CurrentStyleSheet = p.CurrentStyleSheet;
      PlotRotation = p.PlotRotation;
      PlotPlotStyles = p.PlotPlotStyles;
      PlotTransparency = p.PlotTransparency;
      PrintLineweights = p.PrintLineweights;
      ShadePlot = p.ShadePlot;
    }
  }
}
