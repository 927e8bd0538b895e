// Stand-in for Autodesk.AutoCAD.DatabaseServices.OpenMode (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.DatabaseServices
{
  public enum OpenMode
  {
    ForRead = 0,
    ForWrite = 1,
    ForNotify = 2,
  }
}
