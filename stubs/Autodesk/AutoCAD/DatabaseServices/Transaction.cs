// Stand-in for Autodesk.AutoCAD.DatabaseServices.Transaction (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
  public partial class Transaction : IDisposable
  {
    readonly Teigha.DatabaseServices.Transaction m_tr;

    internal Transaction(Teigha.DatabaseServices.Transaction tr) { m_tr = tr; }

    public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) =>
      DBObject.Wrap(m_tr.GetObject(id.Inner, (Teigha.DatabaseServices.OpenMode)(int)mode, openErased));

    public void AddNewlyCreatedDBObject(DBObject obj, bool add) => m_tr.AddNewlyCreatedDBObject(obj.Inner, add);

    public void Commit() => m_tr.Commit();

    public void Dispose() => m_tr.Dispose();
  }
}
