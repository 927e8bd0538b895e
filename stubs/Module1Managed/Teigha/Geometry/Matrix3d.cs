// Stand-in for Teigha.Geometry.Matrix3d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial struct Matrix3d {
        internal Matrix3d(OdGeMatrix3d* p0) { }
        public static void ToNative(OdGeMatrix3d* p0, Teigha.Geometry.Matrix3d p1) { throw new System.NotImplementedException(); }
    }
}
