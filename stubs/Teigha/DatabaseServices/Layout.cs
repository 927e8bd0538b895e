// Stand-in for Teigha.DatabaseServices.Layout (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class Layout : Teigha.DatabaseServices.PlotSettings { internal Layout(System.IntPtr p0, bool p1) { } }
}
