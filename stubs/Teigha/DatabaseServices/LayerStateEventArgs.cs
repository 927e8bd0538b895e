// Stand-in for Teigha.DatabaseServices.LayerStateEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayerStateEventArgs { internal LayerStateEventArgs(Teigha.DatabaseServices.ObjectId p0, string p1) { } }
}
