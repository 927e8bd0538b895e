// Stand-in for Teigha.DatabaseServices.ObjectErasedEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class ObjectErasedEventArgs { internal ObjectErasedEventArgs(Teigha.DatabaseServices.DBObject p0, bool p1) { } }
}
