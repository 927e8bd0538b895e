// Stand-in for Teigha.DatabaseServices.FullSubentityPath (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class FullSubentityPath {
        internal FullSubentityPath(System.IntPtr p0) { }
        public static Teigha.DatabaseServices.FullSubentityPath[] CopyToManagedArray(abj* p0) { throw new System.NotImplementedException(); }
        public void CopyToUnmanagedObject(System.IntPtr p0) { throw new System.NotImplementedException(); }
    }
}
