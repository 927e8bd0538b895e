// Stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollection (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.ApplicationServices
{
  public partial class DocumentCollection
  {
    public Document MdiActiveDocument
    {
      get
      {
        LanlaZa.ApplicationServices.Document doc = LanlaZa.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        // Each read wraps anew, unlike AutoCAD, which keeps one Document per drawing.
        return doc == null ? null : new Document(doc);
      }
    }
  }
}
