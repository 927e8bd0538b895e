// Stand-in for Teigha.GraphicsSystem.SelectionReactor (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsSystem
{
    public unsafe partial class SelectionReactor {
        public uint Selected(Teigha.GraphicsInterface.PathNode p0, Teigha.GraphicsInterface.ImpViewport p1) { throw new System.NotImplementedException(); }
        public bool Selected(Teigha.GraphicsSystem.DrawableDesc p0) { throw new System.NotImplementedException(); }
    }
}
