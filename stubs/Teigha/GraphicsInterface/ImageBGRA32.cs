// Stand-in for Teigha.GraphicsInterface.ImageBGRA32 (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class ImageBGRA32 { internal ImageBGRA32(uint p0, uint p1, System.IntPtr p2) { } }
}
