// Stand-in for Teigha.GraphicsInterface.DrawableOverrule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class DrawableOverrule {
        public int RegenSupportFlags(Teigha.GraphicsInterface.Drawable p0) { throw new System.NotImplementedException(); }
        public uint SetAttributes(Teigha.GraphicsInterface.Drawable p0, Teigha.GraphicsInterface.ImpDrawableTraits p1) { throw new System.NotImplementedException(); }
        public uint SetAttributes(Teigha.GraphicsInterface.Drawable p0, Teigha.GraphicsInterface.ImpDrawableTraits2 p1) { throw new System.NotImplementedException(); }
        public void ViewportDraw(Teigha.GraphicsInterface.Drawable p0, Teigha.GraphicsInterface.ImpViewportDraw p1) { throw new System.NotImplementedException(); }
        public uint ViewportDrawLogicalFlags(Teigha.GraphicsInterface.Drawable p0, Teigha.GraphicsInterface.ImpViewportDraw p1) { throw new System.NotImplementedException(); }
        public bool WorldDraw(Teigha.GraphicsInterface.Drawable p0, Teigha.GraphicsInterface.ImpWorldDraw p1) { throw new System.NotImplementedException(); }
    }
}
