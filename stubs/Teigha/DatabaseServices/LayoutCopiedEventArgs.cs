// Stand-in for Teigha.DatabaseServices.LayoutCopiedEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayoutCopiedEventArgs { internal LayoutCopiedEventArgs(Teigha.DatabaseServices.ObjectId p0, Teigha.DatabaseServices.ObjectId p1, string p2, string p3) { } }
}
