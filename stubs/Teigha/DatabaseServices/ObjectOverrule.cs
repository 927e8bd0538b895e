// Stand-in for Teigha.DatabaseServices.ObjectOverrule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class ObjectOverrule {
        public void Close(Teigha.DatabaseServices.DBObject p0) { throw new System.NotImplementedException(); }
        public void Erase(Teigha.DatabaseServices.DBObject p0, bool p1) { throw new System.NotImplementedException(); }
        public void Open(Teigha.DatabaseServices.DBObject p0, Teigha.DatabaseServices.OpenMode p1) { throw new System.NotImplementedException(); }
    }
}
