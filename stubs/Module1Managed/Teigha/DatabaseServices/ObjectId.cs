// Stand-in for Teigha.DatabaseServices.ObjectId (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial struct ObjectId {
        public int m_id;
        internal ObjectId(OdDbObjectId* p0) { }
        internal ObjectId(OdDbStub* p0) { }
        internal ObjectId(System.IntPtr p0) { }
    }
}
