// Stand-in for Teigha.DatabaseServices.LayerStateManager (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class LayerStateManager {
        /// <summary>
        /// This stub never invokes these handlers; the real manager raises its layer-state events
        /// as layer states change.
        /// </summary>
        public Teigha.DatabaseServices.LayerStateEventHandler m_pAbortLayerStateDelete;
        public Teigha.DatabaseServices.LayerStateRenameEventHandler m_pAbortLayerStateRename;
        public Teigha.DatabaseServices.LayerStateEventHandler m_pAbortLayerStateRestore;
        public Teigha.DatabaseServices.LayerStateEventHandler m_pLayerStateCompareFailed;
        public Teigha.DatabaseServices.LayerStateEventHandler m_pLayerStateCreated;
        public Teigha.DatabaseServices.LayerStateDeletedEventHandler m_pLayerStateDeleted;
        public Teigha.DatabaseServices.LayerStateRenameEventHandler m_pLayerStateRenamed;
        public Teigha.DatabaseServices.LayerStateEventHandler m_pLayerStateRestored;
        public Teigha.DatabaseServices.LayerStateEventHandler m_pLayerStateToBeDeleted;
        public Teigha.DatabaseServices.LayerStateRenameEventHandler m_pLayerStateToBeRenamed;
        public Teigha.DatabaseServices.LayerStateEventHandler m_pLayerStateToBeRestored;
    }
}
