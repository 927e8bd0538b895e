// Stand-in for Teigha.DatabaseServices.LayoutRenamedEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayoutRenamedEventArgs { internal LayoutRenamedEventArgs(Teigha.DatabaseServices.ObjectId p0, string p1, string p2) { } }
}
