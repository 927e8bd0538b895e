// Stand-in for Teigha.DatabaseServices.ObjectIdCollection (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class ObjectIdCollection { internal ObjectIdCollection(System.IntPtr p0, bool p1) { } }
}
