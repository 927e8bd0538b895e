// Stand-in for Teigha.DatabaseServices.AuditInfo (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class AuditInfo {
        public void PrintError(Teigha.DatabaseServices.DBObject p0, string p1, string p2, string p3) { throw new System.NotImplementedException(); }
        public void PrintError(string p0, string p1, string p2, string p3) { throw new System.NotImplementedException(); }
    }
}
