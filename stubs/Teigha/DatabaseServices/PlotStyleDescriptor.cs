// Stand-in for Teigha.DatabaseServices.PlotStyleDescriptor (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class PlotStyleDescriptor {
        public Teigha.DatabaseServices.ObjectId PlotId { get; set; }
        public OdDb.PlotStyleNameType PlotStyleType { get; set; }
    }
}
