// Stand-in for Teigha.DatabaseServices.LayoutPaperPE (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayoutPaperPE {
        public bool DrawBorder(Teigha.DatabaseServices.Layout p0, Teigha.GraphicsInterface.ImpWorldDraw p1, Teigha.Geometry.Point3dCollection p2) { throw new System.NotImplementedException(); }
        public bool DrawMargins(Teigha.DatabaseServices.Layout p0, Teigha.GraphicsInterface.ImpWorldDraw p1, Teigha.Geometry.Point3dCollection p2) { throw new System.NotImplementedException(); }
        public bool DrawPaper(Teigha.DatabaseServices.Layout p0, Teigha.GraphicsInterface.ImpWorldDraw p1, Teigha.Geometry.Point3dCollection p2) { throw new System.NotImplementedException(); }
    }
}
