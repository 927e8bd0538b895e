/*
 * Returns the owning table's native column count, keeping this wrapper alive through the read.
 */
#nullable disable
using System;

namespace Teigha.DatabaseServices
{
  public sealed partial class ColumnsCollection
  {
    public int Count
    {
      get
      {
        int num = this.m_table.NumColumns;
        GC.KeepAlive((object) this);
        return num;
      }
    }
  }
}
