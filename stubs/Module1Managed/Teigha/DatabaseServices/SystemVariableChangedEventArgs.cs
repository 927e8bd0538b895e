// Stand-in for Teigha.DatabaseServices.SystemVariableChangedEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class SystemVariableChangedEventArgs { internal SystemVariableChangedEventArgs(bool p0, string p1) { } }
}
