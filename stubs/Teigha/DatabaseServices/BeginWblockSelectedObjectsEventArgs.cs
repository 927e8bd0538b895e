// Stand-in for Teigha.DatabaseServices.BeginWblockSelectedObjectsEventArgs (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class BeginWblockSelectedObjectsEventArgs { internal BeginWblockSelectedObjectsEventArgs(Teigha.DatabaseServices.Database p0, Teigha.Geometry.Point3d p1) { } }
}
