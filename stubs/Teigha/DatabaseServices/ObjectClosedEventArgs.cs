// Stand-in for Teigha.DatabaseServices.ObjectClosedEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class ObjectClosedEventArgs { internal ObjectClosedEventArgs(Teigha.DatabaseServices.ObjectId p0) { } }
}
