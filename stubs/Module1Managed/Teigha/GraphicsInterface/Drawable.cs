// Stand-in for Teigha.GraphicsInterface.Drawable (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class Drawable : Teigha.Runtime.RXObject {
        public int SubRegenSupportFlags() { throw new System.NotImplementedException(); }
        public void SubViewportDraw(Teigha.GraphicsInterface.ImpViewportDraw p0) { throw new System.NotImplementedException(); }
        public uint SubViewportDrawLogicalFlags(Teigha.GraphicsInterface.ImpViewportDraw p0) { throw new System.NotImplementedException(); }
        public bool SubWorldDraw(Teigha.GraphicsInterface.ImpWorldDraw p0) { throw new System.NotImplementedException(); }
    }
}
