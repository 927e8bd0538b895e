// Stand-in for Teigha.DatabaseServices.LayerStateDeletedEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayerStateDeletedEventArgs { internal LayerStateDeletedEventArgs(string p0) { } }
}
