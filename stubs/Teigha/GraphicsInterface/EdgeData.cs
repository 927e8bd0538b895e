// Stand-in for Teigha.GraphicsInterface.EdgeData (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class EdgeData {
        public short[] m_colors;
        public Teigha.Colors.EntityColor[] m_entityColors;
        public Teigha.DatabaseServices.ObjectId[] m_layers;
        public Teigha.DatabaseServices.ObjectId[] m_linetypes;
        public System.IntPtr[] m_selectionMarkers;
        public byte[] m_visibility;
    }
}
