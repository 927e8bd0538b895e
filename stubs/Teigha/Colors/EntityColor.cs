// Stand-in for Teigha.Colors.EntityColor (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Colors
{
    public unsafe partial struct EntityColor {
        internal EntityColor(OdCmEntityColor* p0) { }
        internal EntityColor(int p0) { }
    }
}
