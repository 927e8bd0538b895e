// Stand-in for Autodesk.AutoCAD.DatabaseServices.TransactionManager (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.DatabaseServices
{
  public partial class TransactionManager
  {
    readonly Teigha.DatabaseServices.TransactionManager m_manager;

    internal TransactionManager(Teigha.DatabaseServices.TransactionManager manager) { m_manager = manager; }

    public Transaction StartTransaction() => new Transaction(m_manager.StartTransaction());
  }
}
