// Stand-in for Teigha.GraphicsInterface.Drawable (ODA Teigha .NET API), the drawing members a drawable overrides; not the real product.
using Teigha.DatabaseServices;

namespace Teigha.GraphicsInterface
{
  public abstract partial class Drawable
  {
    /// <summary>Whether the drawable is stored in a database (database objects) or only shown (transient drawables).</summary>
    public virtual bool IsPersistent => false;

    public virtual ObjectId Id => ObjectId.Null;

    /// <summary>Draws what does not depend on the viewport; false asks for <see cref="ViewportDraw(Teigha.GraphicsInterface.ViewportDraw)"/> as well.</summary>
    public bool WorldDraw(WorldDraw wd) => SubWorldDraw(wd);

    public void ViewportDraw(ViewportDraw vd) => SubViewportDraw(vd);

    protected virtual bool SubWorldDraw(WorldDraw wd) => false;

    protected virtual void SubViewportDraw(ViewportDraw vd) { }

    protected virtual int SubSetAttributes(DrawableTraits traits) => 0;

    protected virtual int SubViewportDrawLogicalFlags(ViewportDraw vd) => 0;
  }
}
