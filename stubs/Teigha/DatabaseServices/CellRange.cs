// Stand-in for Teigha.DatabaseServices.CellRange (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>A rectangle of cells of a table, by its first and last row and column.</summary>
  public partial class CellRange
  {
    protected internal CellRange(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn)
    {
      ParentTable = table;
      TopRow = topRow;
      LeftColumn = leftColumn;
      BottomRow = bottomRow;
      RightColumn = rightColumn;
    }

    public Table ParentTable { get; }
    public int TopRow { get; }
    public int LeftColumn { get; }
    public int BottomRow { get; }
    public int RightColumn { get; }

    internal int mnTopRow => TopRow;
    internal int mnLeftColumn => LeftColumn;
    internal int mnBottomRow => BottomRow;
    internal int mnRightColumn => RightColumn;
  }
}
