// Stand-in for Teigha.Colors.Color (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Colors
{
  /// <summary>A colour given by layer, by block, by AutoCAD colour index (ACI) or by RGB.</summary>
  [Serializable]
  public sealed partial class Color
  {
    /// <summary>
    /// Only a method, an index and RGB bytes are kept: this stub holds no colour name or book name,
    /// unlike the library's Color, which can carry a named colour from a colour book, so Equals and
    /// ToString here never look at one.
    /// </summary>
    Color(ColorMethod method, short index, byte r, byte g, byte b)
    {
      ColorMethod = method;
      m_index = index;
      Red = r;
      Green = g;
      Blue = b;
    }

    readonly short m_index;

    public ColorMethod ColorMethod { get; }

    public byte Red { get; }
    public byte Green { get; }
    public byte Blue { get; }

    /// <summary>ACI: 0 by block, 256 by layer, 1..255 an index colour.</summary>
    public short ColorIndex => ColorMethod == ColorMethod.ByLayer ? (short)256 : ColorMethod == ColorMethod.ByBlock ? (short)0 : m_index;

    public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
    public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;
    public bool IsByColor => ColorMethod == ColorMethod.ByColor;

    public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
    {
      if (colorMethod == ColorMethod.ByAci && colorIndex == 256) colorMethod = ColorMethod.ByLayer;
      else if (colorMethod == ColorMethod.ByAci && colorIndex == 0) colorMethod = ColorMethod.ByBlock;
      return new Color(colorMethod, colorIndex, 0, 0, 0);
    }

    public static Color FromRgb(byte red, byte green, byte blue) => new Color(ColorMethod.ByColor, -1, red, green, blue);

    public override bool Equals(object obj) =>
      obj is Color c && c.ColorMethod == ColorMethod && c.ColorIndex == ColorIndex && c.Red == Red && c.Green == Green && c.Blue == Blue;

    public override int GetHashCode() => ((int)ColorMethod << 24) ^ (ColorIndex << 16) ^ (Red << 8) ^ Green ^ (Blue << 4);

    public override string ToString() =>
      IsByLayer ? "BYLAYER" : IsByBlock ? "BYBLOCK" : IsByColor ? Red + "," + Green + "," + Blue : ColorIndex.ToString();
  }
}
