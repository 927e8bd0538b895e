// Stand-in for Teigha.GraphicsInterface.ImpViewport (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class ImpViewport { internal ImpViewport(System.IntPtr p0, bool p1) { } }
}
