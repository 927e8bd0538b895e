// Stand-in for Teigha.DatabaseServices.BeginInsertEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class BeginInsertEventArgs { internal BeginInsertEventArgs(Teigha.DatabaseServices.Database p0) { } }
}
