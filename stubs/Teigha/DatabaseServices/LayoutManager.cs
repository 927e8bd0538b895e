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
// Stand-in for Teigha.DatabaseServices.LayoutManager (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayoutManager {
        public Teigha.DatabaseServices.LayoutEventHandler m_pAbortLayoutCopied;
        public Teigha.DatabaseServices.LayoutEventHandler m_pAbortLayoutRemoved;
        public Teigha.DatabaseServices.LayoutRenamedEventHandler m_pAbortLayoutRename;
        public Teigha.DatabaseServices.LayoutCopiedEventHandler m_pLayoutCopied;
        public Teigha.DatabaseServices.LayoutEventHandler m_pLayoutCreated;
        public Teigha.DatabaseServices.LayoutEventHandler m_pLayoutRemoved;
        public Teigha.DatabaseServices.LayoutRenamedEventHandler m_pLayoutRenamed;
        public Teigha.DatabaseServices.LayoutEventHandler m_pLayoutSwitched;
        public Teigha.DatabaseServices.LayoutEventHandler m_pLayoutToBeCopied;
        public Teigha.DatabaseServices.LayoutEventHandler m_pLayoutToBeRemoved;
        public Teigha.DatabaseServices.LayoutRenamedEventHandler m_pLayoutToBeRenamed;
        public System.EventHandler m_pLayoutsReordered;
        public Teigha.DatabaseServices.PlotStyleTableChangedEventHandler m_pPlotStyleTableChanged;
    }
}
