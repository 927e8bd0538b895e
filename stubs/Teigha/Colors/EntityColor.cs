// Stand-in for Teigha.Colors.EntityColor (ODA Teigha .NET API); not the real product.
namespace Teigha.Colors
{
  /// <summary>The compact colour of an entity: a method with an ACI index or RGB values.</summary>
  public unsafe partial struct EntityColor
  {
    public EntityColor(byte red, byte green, byte blue)
    {
      ColorMethod = ColorMethod.ByColor;
      ColorIndex = -1;
      Red = red;
      Green = green;
      Blue = blue;
    }

    public EntityColor(ColorMethod method, short colorIndex)
    {
      ColorMethod = method;
      ColorIndex = colorIndex;
      Red = Green = Blue = 0;
    }

    public ColorMethod ColorMethod { get; }
    public short ColorIndex { get; }
    public byte Red { get; }
    public byte Green { get; }
    public byte Blue { get; }

    public bool IsByAci => ColorMethod == ColorMethod.ByAci;
    public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;
    public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;

    internal EntityColor(OdCmEntityColor* p0) : this(ColorMethod.ByLayer, 256) { }

    internal EntityColor(int p0) : this(ColorMethod.ByAci, (short)p0) { }
  }
}
