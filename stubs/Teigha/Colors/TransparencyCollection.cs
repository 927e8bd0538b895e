// Stand-in for Teigha.Colors.TransparencyCollection (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Colors
{
    public unsafe partial class TransparencyCollection { public void Add(Teigha.Colors.Transparency p0) { throw new System.NotImplementedException(); } }
}
