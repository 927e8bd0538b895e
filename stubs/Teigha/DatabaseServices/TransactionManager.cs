// Stand-in for Teigha.DatabaseServices.TransactionManager (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  public partial class TransactionManager : Teigha.Runtime.RXObject
  {
    readonly List<Transaction> m_active = new List<Transaction>();

    internal TransactionManager(Database db) { Database = db; }

    internal Database Database { get; }

    public Transaction StartTransaction()
    {
      var tr = new Transaction(this);
      m_active.Add(tr);
      return tr;
    }

    public Transaction TopTransaction => m_active.Count == 0 ? null : m_active[m_active.Count - 1];

    internal void End(Transaction tr) => m_active.Remove(tr);
  }
}
