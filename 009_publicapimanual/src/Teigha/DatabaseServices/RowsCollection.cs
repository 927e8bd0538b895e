/*
 * Gives indexed and enumerable access to a table's rows. RowsEnumerator walks indexes from 0 to
 * Count-1, and the indexer checks the range and makes a new Row bound to the table on each access.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  public sealed partial class RowsCollection : IEnumerable<Row>
  {
    private Table m_table;

    internal RowsCollection(Table table) => this.m_table = table;

    public IEnumerator<Row> GetEnumerator() => (IEnumerator<Row>) new RowsEnumerator(this);

    internal IEnumerator IEnumerableGetEnumerator() => (IEnumerator) this.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => this.IEnumerableGetEnumerator();

    public Row this[int index]
    {
      get
      {
        // An out-of-range index, including -1, throws.
        return index >= 0 && index < this.Count ? new Row(this.m_table, index) : throw new ArgumentOutOfRangeException();
      }
    }
  }
}
