// Stand-in for Teigha.GraphicsInterface.DrawableOverrule (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsInterface
{
  /// <summary>An overrule of how the drawables of a class draw.</summary>
  public partial class DrawableOverrule : Teigha.Runtime.Overrule { }
}
