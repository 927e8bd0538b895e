// Stand-in for Teigha.DatabaseServices.FieldResultImp (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class FieldResultImp { internal FieldResultImp(OdFdFieldResult* p0) { } }
}
