// Stand-in for Teigha.DatabaseServices.LayoutManager (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayoutManager {
        /// <summary>
        /// This stub never invokes these handlers; the real manager raises its layout events as
        /// layouts change.
        /// </summary>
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
