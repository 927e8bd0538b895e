// Stand-in for Teigha.DatabaseServices.LayerStateRenameEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayerStateRenameEventArgs { internal LayerStateRenameEventArgs(string p0, string p1) { } }
}
