// Stand-in for Teigha.Runtime.DisposableWrapper (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Runtime
{
    public unsafe partial class DisposableWrapper { public OdDbHostAppProgressMeter* GetImpObj() { throw new System.NotImplementedException(); } }
}
