// Stand-in for Teigha.GraphicsInterface.ViewportGeometry (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class ViewportGeometry {
        /// <summary>
        /// All throw here, unlike Teigha, which draws them.
        /// </summary>
        public void DeviceContextPolygon(Teigha.Geometry.Point3dCollection p0) { throw new System.NotImplementedException(); }
        public void DeviceContextPolyline(Teigha.Geometry.Point3dCollection p0) { throw new System.NotImplementedException(); }
        public OdGiViewportGeometry* GetImpObj() { throw new System.NotImplementedException(); }
        public void PolygonEye(Teigha.Geometry.Point3dCollection p0) { throw new System.NotImplementedException(); }
        public void PolylineEye(Teigha.Geometry.Point3dCollection p0) { throw new System.NotImplementedException(); }
    }
}
