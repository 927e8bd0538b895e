// Stand-in for Autodesk.AutoCAD.DatabaseServices.RegAppTable (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.DatabaseServices
{
  public partial class RegAppTable : DBObject
  {
    internal RegAppTable(Teigha.DatabaseServices.RegAppTable table) : base(table) { }

    Teigha.DatabaseServices.RegAppTable Table => (Teigha.DatabaseServices.RegAppTable)Inner;

    public bool Has(string name) => Table.Has(name);

    public ObjectId Add(RegAppTableRecord record) => new ObjectId(Table.Add((Teigha.DatabaseServices.RegAppTableRecord)record.Inner));
  }
}
