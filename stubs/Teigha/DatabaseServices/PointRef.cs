// Stand-in for Teigha.DatabaseServices.PointRef (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class PointRef {
        /// <summary>
        /// Each member throws NotImplementedException here, unlike Teigha, where these evaluate or
        /// update the point reference.
        /// </summary>
        public Teigha.Geometry.Point3d EvalPoint() { throw new System.NotImplementedException(); }
        public Teigha.DatabaseServices.FullSubentityPath[] GetEntities(bool p0) { throw new System.NotImplementedException(); }
        public bool IsGeomErased() { throw new System.NotImplementedException(); }
        public bool IsXrefObj(Teigha.DatabaseServices.ObjectIdCollection p0, Teigha.DatabaseServices.ObjectIdCollection p1, bool p2) { throw new System.NotImplementedException(); }
        public void UpdateDueToMirror(bool p0) { throw new System.NotImplementedException(); }
        public void UpdateSubentPath(Teigha.DatabaseServices.IdMapping p0) { throw new System.NotImplementedException(); }
        public void UpdateXrefSubentPath() { throw new System.NotImplementedException(); }
    }
}
