// Stand-in for Teigha.Runtime.DynamicLinker (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Runtime
{
    public unsafe partial class DynamicLinker {
        public void FireModuleLoadAborted(Teigha.Runtime.DynamicLinkerEventArgs p0) { throw new System.NotImplementedException(); }
        public void FireModuleLoading(Teigha.Runtime.DynamicLinkerEventArgs p0) { throw new System.NotImplementedException(); }
        public void FireModuleUnloaded(Teigha.Runtime.DynamicLinkerEventArgs p0) { throw new System.NotImplementedException(); }
    }
}
