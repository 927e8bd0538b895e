// Stand-in for Teigha.DatabaseServices.Database (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class Database : Teigha.Runtime.RXObject {
        public System.IntPtr UnmanagedObject { get; set; }
        internal Database(System.IntPtr p0, bool p1) { }
        public System.IntPtr GetImpObj() { throw new System.NotImplementedException(); }
    }
}
