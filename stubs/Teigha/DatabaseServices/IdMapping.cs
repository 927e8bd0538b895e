// Stand-in for Teigha.DatabaseServices.IdMapping (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class IdMapping : Teigha.Runtime.RXObject { internal IdMapping(System.IntPtr p0, bool p1) { } }
}
