// Stand-in for Teigha.DatabaseServices.DatabaseSummaryInfo (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  /// <summary>A drawing's summary information; DatabaseSummaryInfoBuilder writes its fields.</summary>
  public partial struct DatabaseSummaryInfo
  {
    internal string m_author, m_comments, m_hyperlinkBase, m_keywords, m_lastSavedBy, m_revisionNumber, m_subject, m_title;
    internal Dictionary<string, string> m_custom;

    public IDictionaryEnumerator CustomProperties => (m_custom ?? new Dictionary<string, string>()).GetEnumerator();
  }
}
