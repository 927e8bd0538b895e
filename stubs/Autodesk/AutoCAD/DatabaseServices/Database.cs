// Stand-in for Autodesk.AutoCAD.DatabaseServices.Database (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.DatabaseServices
{
  /// <summary>The host's drawing database seen through the AutoCAD-style API.</summary>
  public sealed partial class Database
  {
    readonly Teigha.DatabaseServices.Database m_db;

    internal Database(Teigha.DatabaseServices.Database db)
    {
      m_db = db;
      TransactionManager = new TransactionManager(db.TransactionManager);
    }

    public ObjectId RegAppTableId => new ObjectId(m_db.RegAppTableId);

    public TransactionManager TransactionManager { get; }
  }
}
