// Stand-in for Teigha.DatabaseServices.Transaction (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Opens objects of the in-memory database. Abort (or Dispose without Commit) takes the objects added in the
  /// transaction out of the database again; changes to objects that already were there stay.
  /// </summary>
  public partial class Transaction : DisposableWrapper
  {
    readonly List<DBObject> m_added = new List<DBObject>();
    bool m_ended;

    internal Transaction(TransactionManager manager) { TransactionManager = manager; }

    public TransactionManager TransactionManager { get; }

    public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);

    public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
    {
      if (id.IsNull) throw new Teigha.Runtime.Exception(ErrorStatus.NullObjectId);
      if (id.IsErased && !openErased) throw new Teigha.Runtime.Exception(ErrorStatus.WasErased);
      DBObject obj = id.Object;
      obj.Open(mode);
      return obj;
    }

    public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) => GetObject(id, mode, openErased);

    public void AddNewlyCreatedDBObject(DBObject obj, bool add)
    {
      if (add) m_added.Add(obj);
      else m_added.Remove(obj);
    }

    public void Commit()
    {
      m_ended = true;
      TransactionManager.End(this);
    }

    public void Abort()
    {
      m_ended = true;
      foreach (DBObject obj in m_added)
        obj.Database?.RemoveDBObject(obj);
      m_added.Clear();
      TransactionManager.End(this);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && !m_ended) Abort();
      base.Dispose(disposing);
    }
  }
}
