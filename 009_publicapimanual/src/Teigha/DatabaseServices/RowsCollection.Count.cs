/*
 * Returns the owning table's native row count, keeping this wrapper alive through the read.
 */
#nullable disable
using System;

namespace Teigha.DatabaseServices
{
  public sealed partial class RowsCollection
  {
    public int Count
    {
      get
      {
        int num = this.m_table.NumRows;
        GC.KeepAlive((object) this);
        return num;
      }
    }
  }
}
