// Stand-in for Teigha.Geometry.Vector3d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial struct Vector3d {
        public double m_x;
        public double m_y;
        public double m_z;
        internal Vector3d(OdGeVector3d* p0) { }
    }
}
