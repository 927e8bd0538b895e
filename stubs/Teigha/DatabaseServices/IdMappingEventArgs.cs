// Stand-in for Teigha.DatabaseServices.IdMappingEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class IdMappingEventArgs { internal IdMappingEventArgs(Teigha.DatabaseServices.IdMapping p0) { } }
}
