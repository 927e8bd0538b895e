// Stand-in for Teigha.DatabaseServices.GripDataCollection (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class GripDataCollection {
        internal GripDataCollection(bcp* p0) { }
        internal GripDataCollection(bcp* p0, bool p1) { }
    }
}
