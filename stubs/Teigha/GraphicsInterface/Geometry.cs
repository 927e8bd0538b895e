// Stand-in for Teigha.GraphicsInterface.Geometry (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class Geometry {
        public Teigha.Geometry.Matrix3d ModelToWorldTransform { get; set; }
        public Teigha.Geometry.Matrix3d WorldToModelTransform { get; set; }
        public void Circle(Teigha.Geometry.Point3d p0, Teigha.Geometry.Point3d p1, Teigha.Geometry.Point3d p2) { throw new System.NotImplementedException(); }
        public void Circle(Teigha.Geometry.Point3d p0, double p1, Teigha.Geometry.Vector3d p2) { throw new System.NotImplementedException(); }
        public void CircularArc(Teigha.Geometry.Point3d p0, Teigha.Geometry.Point3d p1, Teigha.Geometry.Point3d p2, Teigha.GraphicsInterface.ArcType p3) { throw new System.NotImplementedException(); }
        public void CircularArc(Teigha.Geometry.Point3d p0, double p1, Teigha.Geometry.Vector3d p2, Teigha.Geometry.Vector3d p3, double p4, Teigha.GraphicsInterface.ArcType p5) { throw new System.NotImplementedException(); }
        public void Draw(Teigha.GraphicsInterface.Drawable p0) { throw new System.NotImplementedException(); }
        public OdGiGeometry* GetImpObj() { throw new System.NotImplementedException(); }
        public void Image(Teigha.GraphicsInterface.ImageBGRA32 p0, Teigha.Geometry.Point3d p1, Teigha.Geometry.Vector3d p2, Teigha.Geometry.Vector3d p3, Teigha.GraphicsInterface.TransparencyMode p4) { throw new System.NotImplementedException(); }
        public void Mesh(int p0, int p1, Teigha.Geometry.Point3dCollection p2, Teigha.GraphicsInterface.EdgeData p3, Teigha.GraphicsInterface.FaceData p4, Teigha.GraphicsInterface.VertexData p5, bool p6) { throw new System.NotImplementedException(); }
        public void Polygon(Teigha.Geometry.Point3dCollection p0) { throw new System.NotImplementedException(); }
        public void Polyline(Teigha.Geometry.Point3dCollection p0, Teigha.Geometry.Vector3d p1, System.IntPtr p2) { throw new System.NotImplementedException(); }
        public void Polypoint(Teigha.Geometry.Point3dCollection p0, Teigha.Colors.EntityColorCollection p1, Teigha.Colors.TransparencyCollection p2, Teigha.Geometry.Vector3dCollection p3, Teigha.Geometry.IntPtrCollection p4, int p5) { throw new System.NotImplementedException(); }
        public void Polypoint(Teigha.Geometry.Point3dCollection p0, Teigha.Colors.EntityColorCollection p1, Teigha.Geometry.Vector3dCollection p2, Teigha.Geometry.IntPtrCollection p3) { throw new System.NotImplementedException(); }
        public void Polypoint(Teigha.Geometry.Point3dCollection p0, Teigha.Geometry.Vector3dCollection p1, Teigha.Geometry.IntPtrCollection p2) { throw new System.NotImplementedException(); }
        public void PopClipBoundary() { throw new System.NotImplementedException(); }
        public void PopModelTransform() { throw new System.NotImplementedException(); }
        public void PushClipBoundary(Teigha.GraphicsInterface.ClipBoundary p0) { throw new System.NotImplementedException(); }
        public void PushModelTransform(Teigha.Geometry.Matrix3d p0) { throw new System.NotImplementedException(); }
        public void PushModelTransform(Teigha.Geometry.Vector3d p0) { throw new System.NotImplementedException(); }
        public void Ray(Teigha.Geometry.Point3d p0, Teigha.Geometry.Point3d p1) { throw new System.NotImplementedException(); }
        public void RowOfDots(int p0, Teigha.Geometry.Point3d p1, Teigha.Geometry.Vector3d p2) { throw new System.NotImplementedException(); }
        public void Shell(Teigha.Geometry.Point3dCollection p0, Teigha.Geometry.IntegerCollection p1, Teigha.GraphicsInterface.EdgeData p2, Teigha.GraphicsInterface.FaceData p3, Teigha.GraphicsInterface.VertexData p4, bool p5) { throw new System.NotImplementedException(); }
        public void Text(Teigha.Geometry.Point3d p0, Teigha.Geometry.Vector3d p1, Teigha.Geometry.Vector3d p2, double p3, double p4, double p5, string p6) { throw new System.NotImplementedException(); }
        public void Text(Teigha.Geometry.Point3d p0, Teigha.Geometry.Vector3d p1, Teigha.Geometry.Vector3d p2, string p3, bool p4, double p5) { throw new System.NotImplementedException(); }
        public void WorldLine(Teigha.Geometry.Point3d p0, Teigha.Geometry.Point3d p1) { throw new System.NotImplementedException(); }
        public void Xline(Teigha.Geometry.Point3d p0, Teigha.Geometry.Point3d p1) { throw new System.NotImplementedException(); }
    }
}
