// Stand-in for Teigha.GraphicsInterface.FaceData (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class FaceData {
        public short[] m_colors;
        public Teigha.Colors.EntityColor[] m_entityColors;
        public Teigha.DatabaseServices.ObjectId[] m_layers;
        public Teigha.GraphicsInterface.Mapper[] m_mappers;
        public Teigha.DatabaseServices.ObjectId[] m_materials;
        public Teigha.Geometry.Vector3d[] m_normals;
        public System.IntPtr[] m_selectionMarkers;
        public byte[] m_visibility;
    }
}
