// Stand-in for Teigha.GraphicsInterface.ImpDrawableTraits2 (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class ImpDrawableTraits2 { }
}
