// Stand-in for Teigha.GraphicsInterface.ImpViewportDraw (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class ImpViewportDraw { internal ImpViewportDraw(System.IntPtr p0, bool p1) { } }
}
