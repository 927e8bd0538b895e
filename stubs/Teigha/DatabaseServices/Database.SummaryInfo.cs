// Stand-in for Teigha.DatabaseServices.Database.SummaryInfo (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  public sealed partial class Database
  {
    internal sealed partial class Store
    {
      internal DatabaseSummaryInfo SummaryInfo;
    }

    /// <summary>A copy goes in and out, so a change counts only when it is set back.</summary>
    public DatabaseSummaryInfo SummaryInfo
    {
      get => Copy(m_store.SummaryInfo);
      set => m_store.SummaryInfo = Copy(value);
    }

    static DatabaseSummaryInfo Copy(DatabaseSummaryInfo info)
    {
      if (info.m_custom != null) info.m_custom = new Dictionary<string, string>(info.m_custom);
      return info;
    }
  }
}
