// Stand-in for Teigha.DatabaseServices.LayoutManager (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>Layouts of the working database; the current one is the Model layout unless another was made current.</summary>
  public partial class LayoutManager : Teigha.Runtime.RXObject
  {
    public static LayoutManager Current { get; } = new LayoutManager();

    public string CurrentLayout { get; set; } = "Model";

    /// <summary>The id of the named layout in the working database, or null.</summary>
    public ObjectId GetLayoutId(string name)
    {
      Database db = HostApplicationServices.WorkingDatabase;
      var dict = db?.LayoutDictionaryId.Object as DBDictionary;
      return dict != null && dict.Contains(name) ? dict.GetAt(name) : ObjectId.Null;
    }
  }
}
