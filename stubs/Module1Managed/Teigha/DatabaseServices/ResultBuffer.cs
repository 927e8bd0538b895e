// Stand-in for Teigha.DatabaseServices.ResultBuffer (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class ResultBuffer { internal ResultBuffer(System.IntPtr p0, bool p1) { } }
}
