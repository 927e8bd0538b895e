// Stand-in for Teigha.DatabaseServices.XrefBeginOperationEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class XrefBeginOperationEventArgs { internal XrefBeginOperationEventArgs(Teigha.DatabaseServices.Database p0, string p1) { } }
}
