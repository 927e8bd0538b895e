// Stand-in for Teigha.GraphicsInterface.CommonDraw (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class CommonDraw : Teigha.Runtime.RXObject {
        public Teigha.GraphicsInterface.Context Context { get; set; }
        public bool IsDragging { get; set; }
        public uint NumberOfIsolines { get; set; }
        public Teigha.GraphicsInterface.Geometry RawGeometry { get; set; }
        public bool RegenAbort { get; set; }
        public OdGiRegenType RegenType { get; set; }
        public Teigha.GraphicsInterface.SubEntityTraits SubEntityTraits { get; set; }
        public double Deviation(Teigha.GraphicsInterface.DeviationType p0, Teigha.Geometry.Point3d p1) { throw new System.NotImplementedException(); }
    }
}
