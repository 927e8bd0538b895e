/*
 * Exposes one table column as a cell range covering all its rows.
 */
namespace Teigha.DatabaseServices {
    [System.Reflection.DefaultMember("Item")]
    public sealed class Column : CellRange {

        /// <summary>
        /// Spans rows 0 to Rows.Count - 1 in column i; three rows give 0 to 2.
        /// </summary>
        internal Column(Table table, int i) : base(table, 0, i, (table.Rows.Count - 1), i) {
        }
    }
}
