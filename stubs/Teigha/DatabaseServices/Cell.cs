// Stand-in for Teigha.DatabaseServices.Cell (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>One cell of a table; its text is kept by the table.</summary>
  public partial class Cell : CellRange
  {
    internal Cell(Table table, int row, int column) : base(table, row, column, row, column) { }

    public string TextString
    {
      get => ParentTable.GetCellText(TopRow, LeftColumn);
      set => ParentTable.SetCellText(TopRow, LeftColumn, value);
    }
  }
}
