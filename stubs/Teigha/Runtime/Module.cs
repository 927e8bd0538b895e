// Stand-in for Teigha.Runtime.Module (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Runtime
{
    public unsafe partial class Module {
        public System.IntPtr Handle { get; set; }
        public void Initialize() { throw new System.NotImplementedException(); }
        public void Uninitialize() { throw new System.NotImplementedException(); }
        public void Unload() { throw new System.NotImplementedException(); }
    }
}
