// Stand-in for Teigha.GraphicsInterface.PathNode (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class PathNode { internal PathNode(System.IntPtr p0, bool p1) { } }
}
