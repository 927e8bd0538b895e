/*
 * Steps through a RowsCollection by index, starting at -1 so that the first MoveNext reaches row
 * 0. Each step rereads Count, and each read of Current asks the collection for a new Row.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Teigha.DatabaseServices
{
  internal class RowsEnumerator : IEnumerator<Row>
  {
    private RowsCollection m_row;
    private int m_i;

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        this.ReleaseManaged();
    }

    private void ReleaseManaged()
    {
    }

    public RowsEnumerator(RowsCollection col)
    {
      this.m_row = col;
      this.m_i = -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool MoveNext()
    {
      ++this.m_i;
      // With 2 rows, MoveNext returns true twice and then false. Reading Current after that passes
      // index 2 and throws ArgumentOutOfRangeException.
      bool flag = this.m_i < this.m_row.Count;
      GC.KeepAlive((object) this);
      return flag;
    }

    public virtual void Reset() => this.m_i = -1;

    object IEnumerator.Current => (object) this.Current;

    public virtual Row Current
    {
      get
      {
        Row row = this.m_row[this.m_i];
        GC.KeepAlive((object) this);
        return row;
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
      GC.KeepAlive((object) this);
    }
  }
}
