// Stand-in for Teigha.GraphicsInterface.DrawableTraits (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class DrawableTraits { }
}
