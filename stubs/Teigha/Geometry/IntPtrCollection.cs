// Stand-in for Teigha.Geometry.IntPtrCollection (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial class IntPtrCollection { internal IntPtrCollection(System.IntPtr* p0, int p1) { } }
}
