// Stand-in for Teigha.DatabaseServices.SubentityOverrule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class SubentityOverrule {
        /// <summary>
        /// Each method of this stub throws NotImplementedException; in Teigha these base methods
        /// carry out the entity's default handling.
        /// </summary>
        public void DeleteSubentPaths(Teigha.DatabaseServices.Entity p0, Teigha.DatabaseServices.FullSubentityPath[] p1) { throw new System.NotImplementedException(); }
        public void GetGripPointsAtSubentPath(Teigha.DatabaseServices.Entity p0, Teigha.DatabaseServices.FullSubentityPath p1, Teigha.DatabaseServices.GripDataCollection p2, double p3, int p4, Teigha.Geometry.Vector3d p5, Teigha.DatabaseServices.GetGripPointsFlags p6) { throw new System.NotImplementedException(); }
        public void MoveGripPointsAtSubentPaths(Teigha.DatabaseServices.Entity p0, Teigha.DatabaseServices.FullSubentityPath[] p1, Teigha.DatabaseServices.GripDataCollection p2, Teigha.Geometry.Vector3d p3, Teigha.DatabaseServices.MoveGripPointsFlags p4) { throw new System.NotImplementedException(); }
        public void TransformSubentPathsBy(Teigha.DatabaseServices.Entity p0, Teigha.DatabaseServices.FullSubentityPath[] p1, Teigha.Geometry.Matrix3d p2) { throw new System.NotImplementedException(); }
    }
}
