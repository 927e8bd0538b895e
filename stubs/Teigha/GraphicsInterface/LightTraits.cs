// Stand-in for Teigha.GraphicsInterface.LightTraits (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class LightTraits { public bool On { get; set; } }
}
