// Stand-in for Teigha.Geometry.Point2d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial struct Point2d {
        public double x { get; set; }
        public double y { get; set; }
        internal Point2d(double p0, double p1) { }
    }
}
