/*
 * Turns native database notifications into managed event raises, and supplies small native-interop
 * helpers. All callbacks but OnXrefAttachAborted find an events root 16 bytes past the native sink
 * pointer. They resolve the GCHandle stored there to a CMgdDatabaseEventImpl through
 * GetManagedEvents, and raise the matching delegate only when that sink's m_db is the database the
 * callback names and the delegate is set. Native databases, id maps and points are wrapped as
 * Database, IdMapping and Point3d objects, and native strings are copied into managed strings
 * before handlers run. The remaining helpers read and reset raw smart-pointer and array slots,
 * write handles, implement placement new and delete, and translate Win32 and COM error codes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

internal partial class Module1
{
    /// <summary>
    /// Most handlers below follow this pattern. The sink is resolved from impl, and the delegate
    /// fires only if the sink's m_db is this exact native database and someone has subscribed. A
    /// sink bound to database A therefore stays silent when B is destroyed. Handlers run
    /// synchronously on the calling thread, so an exception they throw leaves this method.
    /// </summary>
    internal static unsafe void OnDatabaseToBeDestroyed(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        // The 16-byte offset is repeated in every handler here, so a change to the native sink
        // layout has to be mirrored in each one.
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pDatabaseToBeDestroyedEvent != (Delegate)null)
        {
            // Wrappers and args are built only after both checks pass, so unmatched calls allocate
            // nothing; a fresh Database wrapper is made on every raise.
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pDatabaseToBeDestroyedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    /// <summary>
    /// Forwards the name the save is about to use. kcr yields a character pointer for the native
    /// string, and new string copies it up to the first null character, so handlers hold a managed
    /// copy that does not depend on intendedName after this returns.
    /// </summary>
    internal static unsafe void OnBeginSave(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb, OdString* intendedName)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pBeginSaveEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            char* value = (char*)kcr(intendedName);
            GetManagedEvents(events).m_pBeginSaveEvent(new Database(pointer, false), new DatabaseIOEventArgs(new string(value)));
        }
    }

    /// <summary>
    /// Same as OnBeginSave, but reports actualName, the name passed in with the completion
    /// callback.
    /// </summary>
    internal static unsafe void OnSaveComplete(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb, OdString* actualName)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pSaveCompleteEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            char* value = (char*)kcr(actualName);
            GetManagedEvents(events).m_pSaveCompleteEvent(new Database(pointer, false), new DatabaseIOEventArgs(new string(value)));
        }
    }

    /// <summary>
    /// Carries nothing beyond the database; handlers receive a plain EventArgs.
    /// </summary>
    internal static unsafe void OnAbortSave(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pAbortSaveEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pAbortSaveEvent(new Database(pointer, false), new EventArgs());
        }
    }

    /// <summary>
    /// The three DXF-in and three DXF-out callbacks differ only in which delegate they raise; each
    /// sends the database and an empty EventArgs.
    /// </summary>
    internal static unsafe void OnBeginDxfIn(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pBeginDxfInEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pBeginDxfInEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnAbortDxfIn(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pAbortDxfInEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pAbortDxfInEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnDxfInComplete(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pDxfInCompleteEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pDxfInCompleteEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnBeginDxfOut(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pBeginDxfOutEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pBeginDxfOutEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnAbortDxfOut(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pAbortDxfOutEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pAbortDxfOutEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnDxfOutComplete(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pDxfOutCompleteEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pDxfOutCompleteEvent(new Database(pointer, false), new EventArgs());
        }
    }

    /// <summary>
    /// Filters on the destination database pToDb, not the source. blockName is not forwarded:
    /// BeginInsertEventArgs is built from the source database alone.
    /// </summary>
    internal static unsafe void OnBeginInsert(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdString* blockName, OdDbDatabase* pFromDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pBeginInsertEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pFromDb);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pBeginInsertEvent(new Database(pointer2, false), new BeginInsertEventArgs(new Database(pointer, false)));
        }
    }

    /// <summary>
    /// Overload for the transform form of the callback. xfm is not forwarded, so subscribers of
    /// m_pBeginInsertEvent receive the same arguments as from the block-name form.
    /// </summary>
    internal static unsafe void OnBeginInsert(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdGeMatrix3d* xfm, OdDbDatabase* pFromDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pBeginInsertEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pFromDb);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pBeginInsertEvent(new Database(pointer2, false), new BeginInsertEventArgs(new Database(pointer, false)));
        }
    }

    /// <summary>
    /// The native id map is wrapped through RXObject.Create and cast to IdMapping; the explicit
    /// cast throws if Create yields another type.
    /// </summary>
    internal static unsafe void OnInsertMappingAvailable(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdDbIdMapping* idMap, OdDbDatabase* pFromDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pInsertMappingAvailableEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)idMap);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pInsertMappingAvailableEvent(new Database(pointer2, false), new IdMappingEventArgs((IdMapping)RXObject.Create(pointer, false)));
        }
    }

    /// <summary>
    /// Insert abort and end notices both filter on the destination database and pass only that
    /// database.
    /// </summary>
    internal static unsafe void OnInsertAborted(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pInsertAbortedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pInsertAbortedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnInsertEnded(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pInsertEndedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pInsertEndedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    /// <summary>
    /// Unlike the insert handlers, the filter and both arguments use the source database. The same
    /// Database instance is both the sender and the value stored in WblockNoticeEventArgs.
    /// </summary>
    internal static unsafe void OnWblockNotice(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pFromDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pFromDb && (Delegate)GetManagedEvents(events).m_pWblockNoticeEvent != (Delegate)null)
        {
            Database database = default(Database);
            IntPtr pointer = new IntPtr((void*)pFromDb);
            database = new Database(pointer, false);
            GetManagedEvents(events).m_pWblockNoticeEvent(database, new WblockNoticeEventArgs(database));
        }
    }

    /// <summary>
    /// This three-pointer overload raises the selected-objects wblock event, while the two-pointer
    /// one below raises the entire-database event. Both filter on the destination database.
    /// </summary>
    internal static unsafe void OnBeginWblock(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdDbDatabase* pFromDb, OdGePoint3d* insertionPoint)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pBeginWblockSelectedObjectsEvent != (Delegate)null)
        {
            // The native point is converted to a managed Point3d before the database wrappers are
            // built.
            Point3d point3d = new Point3d(insertionPoint);
            IntPtr pointer = new IntPtr((void*)pFromDb);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pBeginWblockSelectedObjectsEvent(new Database(pointer2, false), new BeginWblockSelectedObjectsEventArgs(new Database(pointer, false), point3d));
        }
    }

    internal static unsafe void OnBeginWblock(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdDbDatabase* pFromDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pBeginWblockEntireDatabaseEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pFromDb);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pBeginWblockEntireDatabaseEvent(new Database(pointer2, false), new BeginWblockEntireDatabaseEventArgs(new Database(pointer, false)));
        }
    }

    /// <summary>
    /// Same shape as OnInsertMappingAvailable, but raises the wblock mapping delegate.
    /// </summary>
    internal static unsafe void OnWblockMappingAvailable(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdDbIdMapping* idMap, OdDbDatabase* pFromDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pWblockMappingAvailableEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)idMap);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pWblockMappingAvailableEvent(new Database(pointer2, false), new IdMappingEventArgs((IdMapping)RXObject.Create(pointer, false)));
        }
    }

    internal static unsafe void OnWblockAborted(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pWblockAbortedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pWblockAbortedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnWblockEnded(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pWblockEndedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pWblockEndedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    /// <summary>
    /// Filters on the source database. One Database instance serves as the sender and as the
    /// database inside BeginWblockObjectsEventArgs, alongside the wrapped id map.
    /// </summary>
    internal static unsafe void OnBeginWblockObjects(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pFromDb, OdDbIdMapping* idMap)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pFromDb && (Delegate)GetManagedEvents(events).m_pBeginWblockObjectsEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pFromDb);
            Database database = new Database(pointer, false);
            IntPtr pointer2 = new IntPtr((void*)idMap);
            GetManagedEvents(events).m_pBeginWblockObjectsEvent(database, new BeginWblockObjectsEventArgs(database, (IdMapping)RXObject.Create(pointer2, false)));
        }
    }

    /// <summary>
    /// Deep clone start filters on the destination database and hands the wrapped id map to
    /// handlers through IdMappingEventArgs.
    /// </summary>
    internal static unsafe void OnBeginDeepClone(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdDbIdMapping* idMap)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pBeginDeepCloneEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)idMap);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pBeginDeepCloneEvent(new Database(pointer2, false), new IdMappingEventArgs((IdMapping)RXObject.Create(pointer, false)));
        }
    }

    internal static unsafe void OnPartialOpenNotice(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pDb && (Delegate)GetManagedEvents(events).m_pPartialOpenNoticeEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pDb);
            GetManagedEvents(events).m_pPartialOpenNoticeEvent(new Database(pointer, false), new EventArgs());
        }
    }

    /// <summary>
    /// Unlike every other handler, this reads a static delegate on CMgdDatabaseEventImpl instead of
    /// the per-sink one and compares no database. Every subscriber therefore hears about every
    /// aborted attach, whichever sink received it.
    /// </summary>
    internal static unsafe void OnXrefAttachAborted(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pFromDb)
    {
        if (CMgdDatabaseEventImpl.m_pXrefAttachAbortedEvent != null)
        {
            IntPtr pointer = new IntPtr((void*)pFromDb);
            CMgdDatabaseEventImpl.m_pXrefAttachAbortedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    /// <summary>
    /// Begin attach and begin restore build the same XrefBeginOperationEventArgs from the source
    /// database and a managed copy of the file name. The filter is on the destination database.
    /// </summary>
    internal static unsafe void OnXrefBeginAttach(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdString* filename, OdDbDatabase* pFromDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pXrefBeginAttachedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pFromDb);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            char* value = (char*)kcr(filename);
            GetManagedEvents(events).m_pXrefBeginAttachedEvent(new Database(pointer2, false), new XrefBeginOperationEventArgs(new Database(pointer, false), new string(value)));
        }
    }

    internal static unsafe void OnXrefAttachEnded(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pXrefAttachEndedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pXrefAttachEndedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnXrefBeginRestore(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb, OdString* filename, OdDbDatabase* pFromDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pXrefBeginRestoreEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pFromDb);
            IntPtr pointer2 = new IntPtr((void*)pToDb);
            char* value = (char*)kcr(filename);
            GetManagedEvents(events).m_pXrefBeginRestoreEvent(new Database(pointer2, false), new XrefBeginOperationEventArgs(new Database(pointer, false), new string(value)));
        }
    }

    internal static unsafe void OnXrefRestoreAborted(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pXrefRestoreAbortedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pXrefRestoreAbortedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    internal static unsafe void OnXrefRestoreEnded(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pToDb)
    {
        var events = (DatabaseEventRoot*)((nint)impl + 16);
        if ((nint)GetManagedEvents(events).m_db == (nint)pToDb && (Delegate)GetManagedEvents(events).m_pXrefRestoreEndedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pToDb);
            GetManagedEvents(events).m_pXrefRestoreEndedEvent(new Database(pointer, false), new EventArgs());
        }
    }

    /// <summary>
    /// qwd builds the args from the sub-command and the three native arrays. The events root is
    /// recomputed inline at each use rather than held in a local.
    /// </summary>
    internal static unsafe void OnXrefSubCommandAborted(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pHostDb, OdXrefSubCommand subCmd, OdDbObjectIdArray* btrIds, OdStringArray* btrNames, OdStringArray* paths)
    {
        if ((nint)GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_db == (nint)pHostDb && (Delegate)GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_pXrefSubCommandAbortedEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pHostDb);
            Database database = new Database(pointer, false);
            XrefSubCommandEventArgs args = qwd(subCmd, btrIds, btrNames, paths);
            GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_pXrefSubCommandAbortedEvent(database, args);
        }
    }

    /// <summary>
    /// This is the only two-way callback here: handlers may set abortOp on the vetoable args built
    /// by qwe, and that value is copied back to the native side.
    /// </summary>
    internal static unsafe void OnXrefSubCommandStart(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pHostDb, OdXrefSubCommand subCmd, OdDbObjectIdArray* btrIds, OdStringArray* btrNames, OdStringArray* paths, bool* vetoed)
    {
        if ((nint)GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_db == (nint)pHostDb && (Delegate)GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_pXrefSubCommandStartEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pHostDb);
            Database database = new Database(pointer, false);
            XrefVetoableSubCommandEventArgs xrefVetoableSubCommandEventArgs = qwe(subCmd, btrIds, btrNames, paths);
            GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_pXrefSubCommandStartEvent(database, xrefVetoableSubCommandEventArgs);
            *vetoed = xrefVetoableSubCommandEventArgs.abortOp;
        }
    }

    internal static unsafe void OnXrefSubCommandEnd(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pHostDb, OdXrefSubCommand subCmd, OdDbObjectIdArray* btrIds, OdStringArray* btrNames, OdStringArray* paths)
    {
        if ((nint)GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_db == (nint)pHostDb && (Delegate)GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_pXrefSubCommandEndEvent != (Delegate)null)
        {
            IntPtr pointer = new IntPtr((void*)pHostDb);
            Database database = new Database(pointer, false);
            XrefSubCommandEventArgs args = qwd(subCmd, btrIds, btrNames, paths);
            GetManagedEvents((DatabaseEventRoot*)((nint)impl + 16)).m_pXrefSubCommandEndEvent(database, args);
        }
    }

    /// <summary>
    /// Reads the first 32 bits of root as a GCHandle value and returns its target as the managed
    /// sink. The handle must have been stored there beforehand and must still be allocated. The
    /// explicit cast throws if Target holds another type, and a null Target yields null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe CMgdDatabaseEventImpl GetManagedEvents(DatabaseEventRoot* root)
    {
        IntPtr handle = new IntPtr(*(int*)root);
        var gCHandle = (GCHandle)handle;
        return (CMgdDatabaseEventImpl)gCHandle.Target;
    }

    /// <summary>
    /// kgw is called with the array and index first. The element address is then the array's data
    /// pointer, read as 32 bits from the start of array, plus four bytes per index; index 3, for
    /// example, gives data + 12.
    /// </summary>
    internal static unsafe OdString* GetStringAt(OdStringArray* array, uint arrayIndex)
    {
        kgw(array, arrayIndex);
        return (OdString*)((int)(arrayIndex * 4u) + *(int*)array);
    }

    /// <summary>
    /// Placement form: returns _Where unchanged and ignores size and tag, so no memory is allocated
    /// and the caller supplies the storage.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, PlacementScopeA.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Matching placement delete does nothing; the storage stays with whoever passed it to new.
    /// </summary>
    internal static unsafe void @delete(void* pointer, void* place, PlacementScopeA.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// The smart pointer's first 32-bit word is taken as the raw object pointer and returned with
    /// no other read or write.
    /// </summary>
    internal static unsafe OdDbSpline* GetSpline(OdDbSplinePtr* smartPointer)
    {
        return (OdDbSpline*)*(int*)smartPointer;
    }

    /// <summary>
    /// Zeroes that word so the smart pointer starts out empty, and returns the same pointer so the
    /// call can be chained.
    /// </summary>
    internal static unsafe OdDbSplinePtr* InitSplinePtr(OdDbSplinePtr* smartPointer)
    {
        *(int*)smartPointer = 0;
        return smartPointer;
    }

    /// <summary>
    /// Same single-word layout as GetSpline and InitSplinePtr, applied to curve pointers.
    /// </summary>
    internal static unsafe OdDbCurve* GetCurve(OdDbCurvePtr* smartPointer)
    {
        return (OdDbCurve*)*(int*)smartPointer;
    }

    internal static unsafe OdDbCurvePtr* InitCurvePtr(OdDbCurvePtr* smartPointer)
    {
        *(int*)smartPointer = 0;
        return smartPointer;
    }

    /// <summary>
    /// Further placement overloads, identical except for the tag type that selects them.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, PlacementScopeB.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint size, void* _Where, PlacementScopeC.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void @delete(void* pointer, void* place, PlacementScopeC.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Mirrors the Win32-to-HRESULT rule. A positive code keeps its low 16 bits and gains the
    /// failure bit and facility 7, so 5 becomes 0x80070005. Zero and any value whose top bit is
    /// already set, such as an existing HRESULT, are returned unchanged.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        return (int)(((int)x > 0) ? ((x & 0xFFFF) | 0x80070000u) : x);
    }

    /// <summary>
    /// The char pointer is reinterpreted as UTF-16 code units for qwq, and whatever qwq returns is
    /// passed back.
    /// </summary>
    internal static unsafe OdString* ConstructString(OdString* target, char* source)
    {
        return qwq(target, (ushort*)source);
    }

    /// <summary>
    /// Stores the 64-bit value bit for bit into the handle.
    /// </summary>
    internal static unsafe OdDbHandle* SetHandle(OdDbHandle* handle, ulong value)
    {
        *(long*)handle = (long)value;
        return handle;
    }

    /// <summary>
    /// The int overload sign-extends, so -1 becomes 0xFFFFFFFFFFFFFFFF while 5 stays 5.
    /// </summary>
    internal static unsafe OdDbHandle* SetHandle(OdDbHandle* handle, int value)
    {
        *(long*)handle = value;
        return handle;
    }

    internal static void CheckHResult(int hr)
    {
        // Only negative values, the COM failure codes, reach _com_issue_error; zero and positive
        // success codes such as 1 pass through silently.
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    [SpecialName]
    internal static unsafe _variant_t* CopyVariant(_variant_t* target, _variant_t* varSrc)
    {
        // VariantInit runs first, so VariantCopy sees an empty destination rather than
        // uninitialised memory it would try to clear.
        VariantInit((tagVARIANT*)target);
        int num = VariantCopy((tagVARIANT*)target, (tagVARIANT*)varSrc);
        // A failed copy goes to _com_issue_error; on success the initialised target is returned.
        if (num < 0)
        {
            _com_issue_error(num);
        }

        return target;
    }

    /// <summary>
    /// Stores hr as the exception's first 32-bit field and returns the same pointer.
    /// </summary>
    internal static unsafe ATL.CAtlException* InitAtlException(ATL.CAtlException* exception, int hr)
    {
        *(int*)exception = hr;
        return exception;
    }

    /// <summary>
    /// Construction does no work; the section is set up in InitCriticalSection.
    /// </summary>
    internal static unsafe void ConstructCriticalSection(ATL.CComCriticalSection* section)
    {
    }

    /// <summary>
    /// abqd is called on the section with two zero arguments, and a zero result counts as failure.
    /// The last error is then mapped to an HRESULT by the same rule as HRESULT_FROM_WIN32, so error
    /// 8 becomes 0x80070008. Success returns 0.
    /// </summary>
    internal static unsafe int InitCriticalSection(ATL.CComCriticalSection* section)
    {
        uint lastError = 0u;
        int result = 0;
        if (abqd((_RTL_CRITICAL_SECTION*)section, 0u, 0u) == 0)
        {
            // Read straight after the failing call, before any other call can replace the thread's
            // last error.
            lastError = GetLastError();
            result = (int)((((int)lastError <= 0) ? lastError : ((lastError & 0xFFFF) | 0x80070000u)));
        }

        return result;
    }

    /// <summary>
    /// Deletes the section and returns 0 in every case; the section must be initialised again
    /// before any further use.
    /// </summary>
    internal static unsafe int TermCriticalSection(ATL.CComCriticalSection* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return 0;
    }
}
