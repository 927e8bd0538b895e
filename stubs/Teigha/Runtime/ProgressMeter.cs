// Stand-in for Teigha.Runtime.ProgressMeter (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Runtime
{
    public unsafe partial class ProgressMeter : DisposableWrapper {
        internal OdDbHostAppProgressMeter* GetImpObj() { throw new System.NotImplementedException(); }
        public void MeterProgress() { throw new System.NotImplementedException(); }
        public void SetLimit(int p0) { throw new System.NotImplementedException(); }
        public void Stop() { throw new System.NotImplementedException(); }
    }
}
