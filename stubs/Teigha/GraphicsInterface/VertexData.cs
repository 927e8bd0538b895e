// Stand-in for Teigha.GraphicsInterface.VertexData (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class VertexData {
        public Teigha.Geometry.Point3d[] m_AllCoords;
        public Teigha.Colors.EntityColor[] m_entityColors;
        public Teigha.Geometry.Vector3d[] m_normals;
        public Teigha.GraphicsInterface.OrientationType m_orientationFlag;
    }
}
