#nullable disable
using System;

namespace Teigha.DatabaseServices
{
  public sealed partial class ColumnsCollection
  {
    public Table Table => this.m_table;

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
