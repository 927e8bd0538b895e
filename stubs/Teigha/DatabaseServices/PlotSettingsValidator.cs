// Stand-in for Teigha.DatabaseServices.PlotSettingsValidator (ODA Teigha .NET API); not the real product.
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Checks and sets page setups. The stand-in knows one device ("DWG To PDF.pc3") with the ISO A0..A4 papers, and the
  /// style sheets monochrome.ctb and acad.ctb.
  /// </summary>
  public partial class PlotSettingsValidator : Teigha.Runtime.RXObject
  {
    public static PlotSettingsValidator Current { get; } = new PlotSettingsValidator();

    static readonly string[] s_media =
    {
      "ISO_A0_(1189.00_x_841.00_MM)", "ISO_A1_(841.00_x_594.00_MM)", "ISO_A2_(594.00_x_420.00_MM)",
      "ISO_A3_(420.00_x_297.00_MM)", "ISO_A4_(297.00_x_210.00_MM)",
    };

    public StringCollection GetPlotDeviceList() => new StringCollection { "None", "DWG To PDF.pc3" };

    public StringCollection GetCanonicalMediaNameList(PlotSettings plotSettings)
    {
      var list = new StringCollection();
      list.AddRange(s_media);
      return list;
    }

    public StringCollection GetPlotStyleSheetList() => new StringCollection { "acad.ctb", "monochrome.ctb" };

    public void SetPlotConfigurationName(PlotSettings plotSettings, string plotDeviceName, string mediaName)
    {
      plotSettings.PlotConfigurationName = plotDeviceName;
      if (mediaName != null) SetCanonicalMediaName(plotSettings, mediaName);
    }

    public void RefreshLists(PlotSettings plotSettings) { }

    /// <summary>Sets the paper and its size, read from the name ("…_(W_x_H_MM)").</summary>
    public void SetCanonicalMediaName(PlotSettings plotSettings, string mediaName)
    {
      plotSettings.CanonicalMediaName = mediaName;
      Match m = Regex.Match(mediaName, @"\(([\d.]+)_x_([\d.]+)_MM\)");
      if (m.Success)
        plotSettings.PlotPaperSize = new Point2d(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
    }

    public void SetCurrentStyleSheet(PlotSettings plotSettings, string styleSheetName) => plotSettings.CurrentStyleSheet = styleSheetName;
  }
}
