// Stand-in for Teigha.DatabaseServices.OsnapOverrule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class OsnapOverrule {
        public void GetObjectSnapPoints(Teigha.DatabaseServices.Entity p0, Teigha.DatabaseServices.ObjectSnapModes p1, System.IntPtr p2, Teigha.Geometry.Point3d p3, Teigha.Geometry.Point3d p4, Teigha.Geometry.Matrix3d p5, Teigha.Geometry.Point3dCollection p6, void* p7) { throw new System.NotImplementedException(); }
        public void GetObjectSnapPoints(Teigha.DatabaseServices.Entity p0, Teigha.DatabaseServices.ObjectSnapModes p1, System.IntPtr p2, Teigha.Geometry.Point3d p3, Teigha.Geometry.Point3d p4, Teigha.Geometry.Matrix3d p5, Teigha.Geometry.Point3dCollection p6, void* p7, Teigha.Geometry.Matrix3d p8) { throw new System.NotImplementedException(); }
    }
}
