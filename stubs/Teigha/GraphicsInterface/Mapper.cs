// Stand-in for Teigha.GraphicsInterface.Mapper (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class Mapper { public static Teigha.GraphicsInterface.Mapper adrk(OdGiMapper* p0) { throw new System.NotImplementedException(); } }
}
