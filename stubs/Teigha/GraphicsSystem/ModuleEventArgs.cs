// Stand-in for Teigha.GraphicsSystem.ModuleEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsSystem
{
    public unsafe partial class ModuleEventArgs { internal ModuleEventArgs(Teigha.GraphicsSystem.GsModule p0) { } }
}
