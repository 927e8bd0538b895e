// Stand-in for Teigha.DatabaseServices.TextStyleTableRecord (ODA Teigha .NET API); not the real product.
using Teigha.GraphicsInterface;

namespace Teigha.DatabaseServices
{
  public partial class TextStyleTableRecord
  {
    string m_fileName = "", m_bigFontFileName = "";

    /// <summary>The font files; null is kept as an empty name, as the wrapper passes strings to the engine.</summary>
    public string FileName { get => m_fileName; set => m_fileName = value ?? ""; }
    public string BigFontFileName { get => m_bigFontFileName; set => m_bigFontFileName = value ?? ""; }
    public FontDescriptor Font { get; set; } = new FontDescriptor("", false, false, 0, 0);
    public int FlagBits { get; set; }
    public bool IsShapeFile { get; set; }
    public bool IsVertical { get; set; }
    public double ObliquingAngle { get; set; }
    public double PriorSize { get; set; } = 2.5;
    public double TextSize { get; set; }
    public double XScale { get; set; } = 1.0;
  }
}
