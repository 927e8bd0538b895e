// Stand-in for Autodesk.AutoCAD.ApplicationServices.Document (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
  /// <summary>A host document seen through the AutoCAD-style API.</summary>
  public partial class Document
  {
    internal Document(LanlaZa.ApplicationServices.Document document)
    {
      Database = new Database(document.Database);
      Editor = new Editor();
    }

    public Database Database { get; }

    public Editor Editor { get; }

    public TransactionManager TransactionManager => Database.TransactionManager;
  }
}
