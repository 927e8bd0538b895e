// Stand-in for Teigha.DatabaseServices.Table (ODA Teigha .NET API): the texts of its cells; not the real product.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  public partial class Table
  {
    readonly Dictionary<(int, int), string> m_cellTexts = new Dictionary<(int, int), string>();

    public CellRange Cells => new CellRange(this, 0, 0, NumRows - 1, NumColumns - 1);

    internal string GetCellText(int row, int column) => m_cellTexts.TryGetValue((row, column), out string text) ? text : "";

    internal void SetCellText(int row, int column, string text) => m_cellTexts[(row, column)] = text;
  }
}
