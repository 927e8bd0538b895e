// Stand-in for Teigha.DatabaseServices.Extents2d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class Extents2d { internal Extents2d(double p0, double p1, double p2, double p3) { } }
}
