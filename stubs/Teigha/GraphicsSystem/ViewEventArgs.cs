// Stand-in for Teigha.GraphicsSystem.ViewEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsSystem
{
    public unsafe partial class ViewEventArgs { internal ViewEventArgs(Teigha.GraphicsSystem.View p0) { } }
}
