// Stand-in for Teigha.GraphicsInterface.WorldGeometry (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class WorldGeometry {
        public OdGiWorldGeometry* GetImpObj() { throw new System.NotImplementedException(); }
        public void SetExtents(Teigha.DatabaseServices.Extents3d p0) { throw new System.NotImplementedException(); }
    }
}
