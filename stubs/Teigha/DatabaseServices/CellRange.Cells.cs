// Stand-in for Teigha.DatabaseServices.CellRange (ODA Teigha .NET API): its cells; not the real product.
namespace Teigha.DatabaseServices
{
  public partial class CellRange
  {
    public Cell this[int row, int column] => new Cell(ParentTable, row, column);
  }
}
