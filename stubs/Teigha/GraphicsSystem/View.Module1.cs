// Stand-in for Teigha.GraphicsSystem.View (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsSystem
{
    public unsafe partial class View : Teigha.Runtime.RXObject { public OdGsView* GetImpObj() { throw new System.NotImplementedException(); } }
}
