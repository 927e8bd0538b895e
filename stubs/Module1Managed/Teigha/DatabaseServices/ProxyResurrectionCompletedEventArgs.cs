// Stand-in for Teigha.DatabaseServices.ProxyResurrectionCompletedEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class ProxyResurrectionCompletedEventArgs { internal ProxyResurrectionCompletedEventArgs(Teigha.DatabaseServices.ObjectIdCollection p0, string p1) { } }
}
