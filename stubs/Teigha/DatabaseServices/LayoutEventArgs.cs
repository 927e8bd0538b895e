// Stand-in for Teigha.DatabaseServices.LayoutEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayoutEventArgs { internal LayoutEventArgs(Teigha.DatabaseServices.ObjectId p0, string p1) { } }
}
