// Stand-in for Teigha.Geometry.Plane (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial class Plane { public static Teigha.Geometry.Point3dCollection Create(System.IntPtr p0) { throw new System.NotImplementedException(); } }
}
