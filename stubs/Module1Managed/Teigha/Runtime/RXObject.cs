// Stand-in for Teigha.Runtime.RXObject (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Runtime
{
    public unsafe partial class RXObject : Teigha.Runtime.DisposableWrapper {
        public static Teigha.Runtime.RXObject Create(OdRxObject* p0) { throw new System.NotImplementedException(); }
        public static Teigha.Runtime.RXObject Create(System.IntPtr p0, bool p1) { throw new System.NotImplementedException(); }
    }
}
