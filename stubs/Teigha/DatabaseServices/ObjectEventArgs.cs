// Stand-in for Teigha.DatabaseServices.ObjectEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class ObjectEventArgs { internal ObjectEventArgs(Teigha.DatabaseServices.DBObject p0) { } }
}
