// Stand-in for Teigha.DatabaseServices.TextStyleTableRecord (ODA Teigha .NET API); not the real product.
using Teigha.GraphicsInterface;

namespace Teigha.DatabaseServices
{
  public partial class TextStyleTableRecord
  {
    public string FileName { get; set; } = "";
    public string BigFontFileName { get; set; } = "";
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
