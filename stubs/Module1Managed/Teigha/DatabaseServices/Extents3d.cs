// Stand-in for Teigha.DatabaseServices.Extents3d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class Extents3d { internal Extents3d(OdGeExtents3d* p0) { } }
}
