// Stand-in for Teigha.Geometry.Vector2d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial struct Vector2d {
        public double m_x;
        public double m_y;
        internal Vector2d(double p0, double p1) { }
    }
}
