// Stand-in for Teigha.DatabaseServices.GripOverrule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class GripOverrule {
        /// <summary>
        /// These throw NotImplementedException in this stub, where the engine returns the entity's
        /// points.
        /// </summary>
        public void GetGripPoints(Teigha.DatabaseServices.Entity p0, Teigha.Geometry.Point3dCollection p1, Teigha.Geometry.IntegerCollection p2, Teigha.Geometry.IntegerCollection p3) { throw new System.NotImplementedException(); }
        public void GetStretchPoints(Teigha.DatabaseServices.Entity p0, Teigha.Geometry.Point3dCollection p1) { throw new System.NotImplementedException(); }
    }
}
