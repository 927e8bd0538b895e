// Stand-in for Teigha.Runtime.DynamicLinkerEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Runtime
{
    public unsafe partial class DynamicLinkerEventArgs { internal DynamicLinkerEventArgs(string p0) { } }
}
