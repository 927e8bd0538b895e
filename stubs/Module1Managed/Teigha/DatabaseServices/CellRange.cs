// Stand-in for Teigha.DatabaseServices.CellRange (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class CellRange {
        public int mnBottomRow { get; set; }
        public int mnLeftColumn { get; set; }
        public int mnRightColumn { get; set; }
        public int mnTopRow { get; set; }
    }
}
