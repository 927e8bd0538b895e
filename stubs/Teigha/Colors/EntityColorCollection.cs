// Stand-in for Teigha.Colors.EntityColorCollection (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Colors
{
    public unsafe partial class EntityColorCollection { public void Add(Teigha.Colors.EntityColor p0) { throw new System.NotImplementedException(); } }
}
