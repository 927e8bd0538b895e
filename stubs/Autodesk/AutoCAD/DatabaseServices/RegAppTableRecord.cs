// Stand-in for Autodesk.AutoCAD.DatabaseServices.RegAppTableRecord (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.DatabaseServices
{
  public partial class RegAppTableRecord : DBObject
  {
    public RegAppTableRecord() : base(new Teigha.DatabaseServices.RegAppTableRecord()) { }

    internal RegAppTableRecord(Teigha.DatabaseServices.RegAppTableRecord record) : base(record) { }

    public string Name
    {
      get => ((Teigha.DatabaseServices.RegAppTableRecord)Inner).Name;
      set => ((Teigha.DatabaseServices.RegAppTableRecord)Inner).Name = value;
    }
  }
}
