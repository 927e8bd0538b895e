// Stand-in for Teigha.GraphicsSystem.SelectionReactor (ODA Teigha .NET API), the reactor a view selection reports to; not the real product.
namespace Teigha.GraphicsSystem
{
  /// <summary>Receives what a view selection hits (View.Select): each hit drawable, and sub-entity paths.</summary>
  public partial class SelectionReactor : Teigha.Runtime.RXObject
  {
    public virtual SelectionReactorResult Selected(Teigha.GraphicsInterface.PathNode pthNode, Teigha.GraphicsInterface.Viewport viewInfo) => SelectionReactorResult.kNotImplemented;
  }
}
