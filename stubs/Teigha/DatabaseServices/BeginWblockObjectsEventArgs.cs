// Stand-in for Teigha.DatabaseServices.BeginWblockObjectsEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class BeginWblockObjectsEventArgs { internal BeginWblockObjectsEventArgs(Teigha.DatabaseServices.Database p0, Teigha.DatabaseServices.IdMapping p1) { } }
}
