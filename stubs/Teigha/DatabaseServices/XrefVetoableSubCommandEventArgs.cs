// Stand-in for Teigha.DatabaseServices.XrefVetoableSubCommandEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class XrefVetoableSubCommandEventArgs { public bool abortOp { get; set; } }
}
