// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBObject (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.DatabaseServices
{
  /// <summary>An object of the host's drawing database seen through the AutoCAD-style API.</summary>
  public partial class DBObject
  {
    internal DBObject(Teigha.DatabaseServices.DBObject inner) { Inner = inner; }

    internal Teigha.DatabaseServices.DBObject Inner { get; }

    public void UpgradeOpen() => Inner.UpgradeOpen();

    internal static DBObject Wrap(Teigha.DatabaseServices.DBObject obj)
    {
      if (obj is Teigha.DatabaseServices.RegAppTable table) return new RegAppTable(table);
      if (obj is Teigha.DatabaseServices.RegAppTableRecord record) return new RegAppTableRecord(record);
      return new DBObject(obj);
    }
  }
}
