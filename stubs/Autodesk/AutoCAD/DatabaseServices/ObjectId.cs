// Stand-in for Autodesk.AutoCAD.DatabaseServices.ObjectId (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.DatabaseServices
{
  /// <summary>The id of an object of the host's drawing database.</summary>
  public partial struct ObjectId
  {
    internal ObjectId(Teigha.DatabaseServices.ObjectId id) { Inner = id; }

    internal Teigha.DatabaseServices.ObjectId Inner { get; }
  }
}
