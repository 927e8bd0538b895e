// Stand-in for Teigha.DatabaseServices.PlotStyleTableChangedEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class PlotStyleTableChangedEventArgs { internal PlotStyleTableChangedEventArgs(Teigha.DatabaseServices.ObjectId p0, string p1) { } }
}
