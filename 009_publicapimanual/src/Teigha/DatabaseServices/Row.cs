/*
 * Row is a cell range spanning one table row, from column 0 to the last column.
 */
namespace Teigha.DatabaseServices {
    [System.Reflection.DefaultMember("Item")]
    public sealed class Row : CellRange {

        internal Row(Table table, int i) : base(table, i, 0, i, (table.Columns.Count - 1)) {
        }
    }
}
