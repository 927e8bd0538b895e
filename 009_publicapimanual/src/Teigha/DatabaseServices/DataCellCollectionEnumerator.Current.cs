/*
 * Returns the cell at the current index as an object, keeping this enumerator alive through the
 * lookup.
 */
#nullable disable
using System;

namespace Teigha.DatabaseServices
{
  internal sealed partial class DataCellCollectionEnumerator
  {
    public object Current
    {
      get
      {
        DataCell cell = this.m_col[this.m_i];
        GC.KeepAlive((object) this);
        return (object) cell;
      }
    }
  }
}
