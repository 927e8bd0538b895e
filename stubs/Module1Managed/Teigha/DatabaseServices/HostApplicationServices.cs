// Stand-in for Teigha.DatabaseServices.HostApplicationServices (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class HostApplicationServices { public Teigha.Runtime.DisposableWrapper NewProgressMeter() { throw new System.NotImplementedException(); } }
}
