// Stand-in for Teigha.DatabaseServices.FullDwgVersion (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class FullDwgVersion { public OdDb.DwgVersion MajorVersion { get; set; } }
}
