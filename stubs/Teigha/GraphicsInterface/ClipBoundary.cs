// Stand-in for Teigha.GraphicsInterface.ClipBoundary (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class ClipBoundary { internal ClipBoundary(System.IntPtr p0, bool p1) { } }
}
