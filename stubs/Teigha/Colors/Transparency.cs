// Stand-in for Teigha.Colors.Transparency (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Colors
{
    public unsafe partial class Transparency { internal Transparency(OdCmTransparency* p0) { } }
}
