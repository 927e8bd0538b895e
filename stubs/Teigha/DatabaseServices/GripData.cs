// Stand-in for Teigha.DatabaseServices.GripData (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class GripData {
        /// <summary>
        /// These three enums declare no values, and every method here throws
        /// NotImplementedException, so no grip callback of this stub can run.
        /// </summary>
        public enum Context {  }
        public enum DrawType {  }
        public enum Status {  }
        internal GripData(System.IntPtr p0) { }
        public void OnGripStatusChanged(Teigha.DatabaseServices.ObjectId p0, Teigha.DatabaseServices.GripData.Status p1) { throw new System.NotImplementedException(); }
        public OdResult OnHotGrip(Teigha.DatabaseServices.ObjectId p0, Teigha.DatabaseServices.GripData.Context p1) { throw new System.NotImplementedException(); }
        public OdResult OnHover(Teigha.DatabaseServices.ObjectId p0, Teigha.DatabaseServices.GripData.Context p1) { throw new System.NotImplementedException(); }
        public void ViewportDraw(Teigha.GraphicsInterface.ImpViewportDraw p0, Teigha.DatabaseServices.ObjectId p1, Teigha.DatabaseServices.GripData.DrawType p2, Teigha.Geometry.Point3d? p3, int p4) { throw new System.NotImplementedException(); }
        public bool WorldDraw(Teigha.GraphicsInterface.ImpWorldDraw p0, Teigha.DatabaseServices.ObjectId p1, Teigha.DatabaseServices.GripData.DrawType p2, Teigha.Geometry.Point3d? p3, double p4) { throw new System.NotImplementedException(); }
    }
}
