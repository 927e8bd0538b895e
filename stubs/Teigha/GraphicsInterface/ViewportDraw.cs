// Stand-in for Teigha.GraphicsInterface.ViewportDraw (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class ViewportDraw : Teigha.GraphicsInterface.CommonDraw {
        public Teigha.GraphicsInterface.ViewportGeometry Geometry { get; set; }
        public uint SequenceNumber { get; set; }
        public Teigha.GraphicsInterface.Viewport Viewport { get; set; }
        public bool IsValidId(System.IntPtr p0) { throw new System.NotImplementedException(); }
    }
}
