// Stand-in for Teigha.GraphicsInterface.TextStyle (ODA Teigha .NET API), a text style built from its settings; not the real product.
namespace Teigha.GraphicsInterface
{
  public partial class TextStyle : Teigha.Runtime.RXObject
  {
    /// <summary>
    /// The five bool flags are ignored here, unlike the library's text style, which keeps them.
    /// </summary>
    public TextStyle(string fontName, string bigFontName, double textSize, double xScale, double obliqueAngle, double trackingPercent,
      bool isBackward, bool isUpsideDown, bool isVertical, bool isOverlined, bool isUnderlined, string styleName)
    {
      FileName = fontName;
      BigFontFileName = bigFontName;
      TextSize = textSize;
      XScale = xScale;
      ObliquingAngle = obliqueAngle;
      TrackingPercent = trackingPercent;
      StyleName = styleName;
    }

    public string FileName { get; set; }
    public string BigFontFileName { get; set; }
    public double TextSize { get; set; }
    public double XScale { get; set; }
    public double ObliquingAngle { get; set; }
    public double TrackingPercent { get; set; }
    public string StyleName { get; set; }
  }
}
