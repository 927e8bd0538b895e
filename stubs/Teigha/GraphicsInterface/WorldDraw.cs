// Stand-in for Teigha.GraphicsInterface.WorldDraw (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class WorldDraw : Teigha.GraphicsInterface.CommonDraw { public Teigha.GraphicsInterface.WorldGeometry Geometry { get; set; } }
}
