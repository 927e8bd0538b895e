// Stand-in for Teigha.DatabaseServices.PlotSettings (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class PlotSettings : Teigha.DatabaseServices.DBObject { }
}
