// Stand-in for Teigha.Geometry.IntegerCollection (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial class IntegerCollection { internal IntegerCollection(int* p0, int p1) { } }
}
