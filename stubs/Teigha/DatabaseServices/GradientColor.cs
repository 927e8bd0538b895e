// Stand-in for Teigha.DatabaseServices.GradientColor (ODA Teigha .NET API); not the real product.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
  /// <summary>A colour of a gradient at a position from 0 to 1.</summary>
  public partial struct GradientColor
  {
    public GradientColor(Color color, float value)
    {
      Color = color;
      Value = value;
    }

    public Color Color { get; }
    public float Value { get; }
  }
}
