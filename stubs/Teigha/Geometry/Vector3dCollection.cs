// Stand-in for Teigha.Geometry.Vector3dCollection (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial class Vector3dCollection { public void Add(Teigha.Geometry.Vector3d p0) { throw new System.NotImplementedException(); } }
}
