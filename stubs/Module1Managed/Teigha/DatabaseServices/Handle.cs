// Stand-in for Teigha.DatabaseServices.Handle (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial struct Handle {
        public long m_Value;
        internal Handle(OdDbHandle* p0) { }
    }
}
