// Stand-in for Teigha.Geometry.Point3d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial struct Point3d {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        internal Point3d(OdGePoint3d* p0) { }
    }
}
