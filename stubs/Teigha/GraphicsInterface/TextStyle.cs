// Stand-in for Teigha.GraphicsInterface.TextStyle (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class TextStyle { public static double Create(System.IntPtr p0, bool p1) { throw new System.NotImplementedException(); } }
}
