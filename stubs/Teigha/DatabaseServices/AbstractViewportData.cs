// Stand-in for Teigha.DatabaseServices.AbstractViewportData (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;
using Teigha.GraphicsSystem;

namespace Teigha.DatabaseServices
{
  /// <summary>The view data of a viewport object; SetView copies a graphics view into it.</summary>
  public partial class AbstractViewportData : AbstractViewPE
  {
    public AbstractViewportData(object viewport) : base(viewport) { }

    /// <summary>
    /// Always parallel with zero offset in this stub; ODA copies the view's projection and offset
    /// too.
    /// </summary>
    public void SetView(View view) =>
      SetView(view.Target, view.Position - view.Target, view.UpVector, view.FieldWidth, view.FieldHeight, false, new Vector2d());
  }
}
