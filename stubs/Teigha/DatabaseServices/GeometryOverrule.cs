// Stand-in for Teigha.DatabaseServices.GeometryOverrule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class GeometryOverrule {
        /// <summary>
        /// These throw NotImplementedException in this stub, where the engine computes the
        /// intersection points.
        /// </summary>
        public void IntersectWith(Teigha.DatabaseServices.Entity p0, Teigha.DatabaseServices.Entity p1, Teigha.DatabaseServices.Intersect p2, Teigha.Geometry.Point3dCollection p3, System.IntPtr p4, System.IntPtr p5) { throw new System.NotImplementedException(); }
        public void IntersectWith(Teigha.DatabaseServices.Entity p0, Teigha.DatabaseServices.Entity p1, Teigha.DatabaseServices.Intersect p2, Teigha.Geometry.Point3dCollection p3, Teigha.Geometry.Point3dCollection p4, System.IntPtr p5, System.IntPtr p6) { throw new System.NotImplementedException(); }
    }
}
