// Stand-in for Teigha.Colors.Color (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Colors
{
  public sealed partial class Color
  {
    public static Color FromColor(System.Drawing.Color color) => FromRgb(color.R, color.G, color.B);

    /// <summary>The RGB value: the colour's own for RGB colours, the palette's for index colours (white for by layer/block/none).</summary>
    public System.Drawing.Color ColorValue => IsByColor ? System.Drawing.Color.FromArgb(Red, Green, Blue)
      : ColorIndex > 0 && ColorIndex < 256 && ColorMethod == ColorMethod.ByAci ? AciPalette(ColorIndex) : System.Drawing.Color.White;

    public bool IsNone => ColorMethod == ColorMethod.None;

    public EntityColor EntityColor => IsByColor ? new EntityColor(Red, Green, Blue) : new EntityColor(ColorMethod, ColorIndex);

    /// <summary>
    /// The standard index palette: 1..9 fixed colours; 10..249 24 hues 15° apart, each in five shades, full and half
    /// saturated; 250..255 greys.
    /// </summary>
    internal static System.Drawing.Color AciPalette(int index)
    {
      int[][] basic = { null, new[] { 255, 0, 0 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 }, new[] { 0, 255, 255 }, new[] { 0, 0, 255 },
        new[] { 255, 0, 255 }, new[] { 255, 255, 255 }, new[] { 128, 128, 128 }, new[] { 192, 192, 192 } };
      if (index < 10) return System.Drawing.Color.FromArgb(basic[index][0], basic[index][1], basic[index][2]);
      if (index >= 250)
      {
        int g = (int)Math.Round(51 + (index - 250) * (255 - 51) / 5.0);
        return System.Drawing.Color.FromArgb(g, g, g);
      }
      double hue = (index - 10) / 10 * 15.0;
      int variant = (index - 10) % 10;
      double v = new[] { 1.0, 0.8, 0.6, 0.5, 0.3 }[variant / 2], s = variant % 2 == 0 ? 1.0 : 0.5;
      double c = v * s, x = c * (1 - Math.Abs(hue / 60 % 2 - 1)), m = v - c;
      double r = 0, gr = 0, b = 0;
      switch ((int)(hue / 60))
      {
        case 0: r = c; gr = x; break;
        case 1: r = x; gr = c; break;
        case 2: gr = c; b = x; break;
        case 3: gr = x; b = c; break;
        case 4: r = x; b = c; break;
        default: r = c; b = x; break;
      }
      return System.Drawing.Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((gr + m) * 255), (int)Math.Round((b + m) * 255));
    }
  }
}
