// Stand-in for Teigha.GraphicsSystem.DrawableDesc (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsSystem
{
    public unsafe partial class DrawableDesc {
        public uint nDrawableDescFlags { get; set; }
        public uint nDrawableFlags { get; set; }
        public System.IntPtr pParent { get; set; }
        public System.IntPtr pTransientDrawable { get; set; }
        public System.IntPtr persistId { get; set; }
    }
}
