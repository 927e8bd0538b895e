// Stand-in for Teigha.Geometry.Point3dCollection (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial class Point3dCollection {
        internal Point3dCollection() { }
        internal Point3dCollection(System.IntPtr p0, bool p1) { }
        internal Point3dCollection(int p0, OdGePoint3d* p1) { }
        public void Add(Teigha.Geometry.Point3d p0) { throw new System.NotImplementedException(); }
    }
}
