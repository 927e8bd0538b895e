// Stand-in for Teigha.GraphicsInterface.Viewport (ODA Teigha .NET API); not the real product.
namespace Teigha.GraphicsInterface
{
  /// <summary>The viewport a drawable is drawn in (its transforms are set by the view drawing it).</summary>
  public partial class Viewport : Teigha.Runtime.RXObject { }
}
