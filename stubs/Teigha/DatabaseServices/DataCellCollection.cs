// Stand-in for Teigha.DatabaseServices.DataCellCollection (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  public partial class DataCellCollection : IEnumerable
  {
    readonly List<DataCell> m_cells = new List<DataCell>();

    public int Count => m_cells.Count;

    public DataCell this[int index] => m_cells[index];

    public IEnumerator GetEnumerator() => new DataCellCollectionEnumerator(this);
  }
}
