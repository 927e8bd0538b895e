// Stand-in for Teigha.DatabaseServices.CMgdDatabaseEventImpl (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class CMgdDatabaseEventImpl {
        public System.IntPtr m_db;
        public System.EventHandler m_goodByeHandler;
        public System.EventHandler m_pAbortDxfInEvent;
        public System.EventHandler m_pAbortDxfOutEvent;
        public System.EventHandler m_pAbortSaveEvent;
        public Teigha.DatabaseServices.IdMappingEventHandler m_pBeginDeepCloneEvent;
        public System.EventHandler m_pBeginDxfInEvent;
        public System.EventHandler m_pBeginDxfOutEvent;
        public Teigha.DatabaseServices.BeginInsertEventHandler m_pBeginInsertEvent;
        public Teigha.DatabaseServices.DatabaseIOEventHandler m_pBeginSaveEvent;
        public Teigha.DatabaseServices.BeginWblockEntireDatabaseEventHandler m_pBeginWblockEntireDatabaseEvent;
        public Teigha.DatabaseServices.BeginWblockObjectsEventHandler m_pBeginWblockObjectsEvent;
        public Teigha.DatabaseServices.BeginWblockSelectedObjectsEventHandler m_pBeginWblockSelectedObjectsEvent;
        public static System.EventHandler m_pDatabaseConstructedEvent;
        public System.EventHandler m_pDatabaseToBeDestroyedEvent;
        public Teigha.DatabaseServices.DatabaseIOEventHandler m_pDwgFileOpenedEvent;
        public System.EventHandler m_pDxfInCompleteEvent;
        public System.EventHandler m_pDxfOutCompleteEvent;
        public System.EventHandler m_pInitialDwgFileOpenCompleteEvent;
        public System.EventHandler m_pInsertAbortedEvent;
        public System.EventHandler m_pInsertEndedEvent;
        public Teigha.DatabaseServices.IdMappingEventHandler m_pInsertMappingAvailableEvent;
        public Teigha.DatabaseServices.ObjectEventHandler m_pObjectAppendedEvent;
        public Teigha.DatabaseServices.ObjectErasedEventHandler m_pObjectErasedEvent;
        public Teigha.DatabaseServices.ObjectEventHandler m_pObjectModifiedEvent;
        public Teigha.DatabaseServices.ObjectEventHandler m_pObjectOpenedForModifyEvent;
        public Teigha.DatabaseServices.ObjectEventHandler m_pObjectReappendedEvent;
        public Teigha.DatabaseServices.ObjectEventHandler m_pObjectUnappendedEvent;
        public System.EventHandler m_pPartialOpenNoticeEvent;
        public Teigha.DatabaseServices.ProxyResurrectionCompletedEventHandler m_pProxyResurrectionCompletedEvent;
        public Teigha.DatabaseServices.DatabaseIOEventHandler m_pSaveCompleteEvent;
        public Teigha.DatabaseServices.SystemVariableChangedEventHandler m_pSystemVariableChangedEvent;
        public Teigha.DatabaseServices.SystemVariableChangingEventHandler m_pSystemVariableWillChangeEvent;
        public System.EventHandler m_pWblockAbortedEvent;
        public System.EventHandler m_pWblockEndedEvent;
        public Teigha.DatabaseServices.IdMappingEventHandler m_pWblockMappingAvailableEvent;
        public Teigha.DatabaseServices.WblockNoticeEventHandler m_pWblockNoticeEvent;
        public static System.EventHandler m_pXrefAttachAbortedEvent;
        public System.EventHandler m_pXrefAttachEndedEvent;
        public Teigha.DatabaseServices.XrefBeginOperationEventHandler m_pXrefBeginAttachedEvent;
        public Teigha.DatabaseServices.XrefBeginOperationEventHandler m_pXrefBeginRestoreEvent;
        public System.EventHandler m_pXrefRestoreAbortedEvent;
        public System.EventHandler m_pXrefRestoreEndedEvent;
        public Teigha.DatabaseServices.XrefSubCommandEventHandler m_pXrefSubCommandAbortedEvent;
        public Teigha.DatabaseServices.XrefSubCommandEventHandler m_pXrefSubCommandEndEvent;
        public Teigha.DatabaseServices.XrefVetoableSubCommandEventHandler m_pXrefSubCommandStartEvent;
    }
}
