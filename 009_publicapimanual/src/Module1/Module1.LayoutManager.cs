/*
 * Connects Teigha's native layer-state, layout-manager and layout-paper callbacks to managed
 * objects and .NET events. Native wrapper slots are 32-bit words, read and written as int.
 * Accessors return the raw pointer a slot holds, setters store or detach a pointer, and
 * reference-count helpers pass an OdRefCounter at a fixed offset to xre or xrf. Each managed owner
 * (LayerStateManager, LayoutManager, LayoutPaperPE) is reached through a GCHandle kept in a slot 4
 * bytes into its native object; that handle must be allocated with a null target, given its
 * target, read while callbacks arrive, and freed last. Forwarders turn OdString names and
 * OdDbObjectId values into strings and ObjectId, build event arguments and raise the matching
 * delegate, while the paper forwarders copy four points into a Point3dCollection and call a
 * drawing method.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, pi.__clr_placement_new_t __unnamed002)
    {
        // Placement form of new: nothing is allocated, and the object is built in the caller's
        // buffer at _Where, which is returned unchanged. The size and the tag argument only select
        // the overload, and the paired delete is empty because there is nothing to release.
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, pi.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, bv.__clr_placement_new_t __unnamed002)
    {
        // Same placement form, selected by the bv tag: _Where comes back as given.
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, bv.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static OdDbIdPair* kpz(OdDbIdPair* a)
    {
        *((int*)a) = ((int)0);
        *((int*)((nint)a + 4)) = ((int)0);
        *((sbyte*)((nint)a + 8)) = 0;
        *((sbyte*)((nint)a + 9)) = 0;
        *((sbyte*)((nint)a + 10)) = 0;
        // Clears the two 4-byte ints at offsets 0 and 4 and the single bytes at offsets 8, 9 and
        // 10, then returns the same pointer so the call can be used as an expression. Any byte
        // past offset 10 keeps its old value.
        return ((OdDbIdPair*)a);
    }

    // Method declaration :
    internal static OdDbIdMappingIter* tlt(ayi* a)
    {
        // Reads the first 4 bytes of the ayi wrapper as the OdDbIdMappingIter pointer it holds.
        // The slot is left untouched, and a zero slot yields a null pointer.
        return ((OdDbIdMappingIter*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static OdDbIdMapping* tlv(ayj* a)
    {
        // Same raw read as tlt, here giving the OdDbIdMapping pointer held in the ayj slot.
        return ((OdDbIdMapping*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, ci.__clr_placement_new_t __unnamed002)
    {
        // Placement new for the ci tag; returns _Where.
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, ci.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static OdDbImageBackground* tly(ato* a)
    {
        // Returns the OdDbImageBackground pointer held in the first word of the ato slot without
        // changing the slot.
        return ((OdDbImageBackground*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static ato* tma(ato* a, OdRxObjectPtr* pObject)
    {
        *((int*)a) = ((int)0);
        // The slot was zeroed just above, so tmc starts from an empty wrapper rather than leftover
        // memory. It then receives the pointer value read from the first word of pObject.
        tmc(a, ((int)(*(int*)pObject)));
        // Returns a itself, so the call can be chained like a constructor.
        return ((ato*)a);
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, bw.__clr_placement_new_t __unnamed002)
    {
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, bw.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, ma.__clr_placement_new_t __unnamed002)
    {
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, ma.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, hm.__clr_placement_new_t __unnamed002)
    {
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, hm.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static void tmh(OdDbLayerStateManagerReactor* a)
    {
        // Hands the layer-state reactor, viewed as its OdRxObject base, to xri.
        xri(((OdRxObject*)a));
    }

    // Method declaration :
    internal static LayerStateManagerReactorImpl* tmj(cfp* a)
    {
        // Detaches the held pointer: its value is read out, then the slot is cleared, so the
        // wrapper no longer refers to it. Example: a slot holding 0x00A0 returns 0x00A0 and then
        // holds 0. An empty slot returns null and stays 0.
        int ____lret_0000 = (int)(*(int*)a);
        *((int*)a) = ((int)0);
        return ((LayerStateManagerReactorImpl*)____lret_0000);
    }

    // Method declaration :
    internal static int tml(cfq* a)
    {
        // The OdRefCounter sits 16 bytes into the cfq object. tml returns xre's int result for it,
        // and tmn below passes the same counter to xrf.
        return xre(((OdRefCounter*)((nint)a + 16)));
    }

    // Method declaration :
    internal static void tmn(cfq* a)
    {
        xrf(((OdRefCounter*)((nint)a + 16)));
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static aqb* tmo(aqb* a, LayerStateManager t)
    {
        // The slot holds the GCHandle as a 32-bit int, which is widened to IntPtr and converted
        // back into a GCHandle. For this to work, tmq must already have filled the slot.
        System.IntPtr _ptmp = ((System.IntPtr)(*((int*)a)));
        System.Runtime.InteropServices.GCHandle _htmp = ((System.Runtime.InteropServices.GCHandle)_ptmp);
        // Replaces the target of the existing handle. The handle value in the slot stays the same,
        // so every later tnl call returns t.
        _htmp.Target = t;
        return ((aqb*)a);
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static void tmp(aqb* a)
    {
        System.IntPtr _ptmp = ((System.IntPtr)(*((int*)a)));
        System.Runtime.InteropServices.GCHandle _htmp = ((System.Runtime.InteropServices.GCHandle)_ptmp);
        // The handle is freed and then the slot is zeroed, so no stale handle value remains. tnl
        // must not be used on this slot again until tmq allocates a new handle, because reading
        // Target through a zero handle throws InvalidOperationException.
        _htmp.Free();
        *((int*)a) = ((int)0);
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecuritySafeCritical()]
    internal static aqb* tmq(aqb* a)
    {
        // Allocates a normal GCHandle with a null target and keeps it as a 32-bit int in the slot.
        // The target is only set later by tmo, and tmp is what releases the handle.
        System.IntPtr _ptmp = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((object)null)));
        *((int*)a) = ((int)(_ptmp.ToPointer()));
        return ((aqb*)a);
    }

    // Method declaration :
    internal static cfp* tmt(cfp* a, LayerStateManagerReactorImpl* pObject, OdRxObjMod __unnamed001)
    {
        *((int*)a) = ((int)pObject);
        // Stores pObject in the slot without reading or releasing the value already there. The
        // OdRxObjMod argument is ignored.
        return ((cfp*)a);
    }

    // Method declaration :
    internal static void tmu(void* p)
    {
        // tmu and tmz do nothing but pass p to odrxFree.
        odrxFree(p);
    }

    // Method declaration :
    internal static void tmz(void* p)
    {
        odrxFree(p);
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, ah.__clr_placement_new_t __unnamed002)
    {
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, ah.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static void tna(LayerStateManagerReactorImpl* a, OdString* layerStateName, OdDbObjectId* layerStateId)
    {
        // The GCHandle slot for the managed LayerStateManager lies 4 bytes into the reactor. The
        // pointer is retyped so that tnl can read it, and every layer-state forwarder below finds
        // the manager this way.
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        // The event arguments are built only if the delegate has a subscriber, so no ObjectId or
        // string copy is made otherwise. The manager is resolved again through tnl for the Invoke,
        // so the handle is read twice.
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pLayerStateCreated) != null)
        {
            LayerStateEventArgs _lret_0006;
            char* _ltmp_0000;
            // The ObjectId wraps the native id pointer. new string(char*) copies characters up to
            // the first null character, so the argument text does not refer to the OdString after
            // the call.
            ObjectId _tmp_0001 = new ObjectId(layerStateId);
            _ltmp_0000 = ((char*)kcr(layerStateName));
            // The arguments carry the id and the copied name, and the event is raised with a null
            // sender.
            _lret_0006 = new LayerStateEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pLayerStateCreated.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tnb(LayerStateManagerReactorImpl* a, OdString* layerStateName, OdDbObjectId* layerStateId)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        // Same steps as tna, raising the compare-failed delegate.
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pLayerStateCompareFailed) != null)
        {
            LayerStateEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layerStateId);
            _ltmp_0000 = ((char*)kcr(layerStateName));
            _lret_0006 = new LayerStateEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pLayerStateCompareFailed.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tnc(LayerStateManagerReactorImpl* a, OdString* layerStateName, OdDbObjectId* layerStateId)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        // Same steps, raised before a layer state is restored.
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pLayerStateToBeRestored) != null)
        {
            LayerStateEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layerStateId);
            _ltmp_0000 = ((char*)kcr(layerStateName));
            _lret_0006 = new LayerStateEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pLayerStateToBeRestored.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tnd(LayerStateManagerReactorImpl* a, OdString* layerStateName, OdDbObjectId* layerStateId)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        // Same steps, raised for the restored delegate.
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pLayerStateRestored) != null)
        {
            LayerStateEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layerStateId);
            _ltmp_0000 = ((char*)kcr(layerStateName));
            _lret_0006 = new LayerStateEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pLayerStateRestored.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tne(LayerStateManagerReactorImpl* a, OdString* layerStateName, OdDbObjectId* layerStateId)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        // Same steps, raised for an aborted restore.
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pAbortLayerStateRestore) != null)
        {
            LayerStateEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layerStateId);
            _ltmp_0000 = ((char*)kcr(layerStateName));
            _lret_0006 = new LayerStateEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pAbortLayerStateRestore.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tnf(LayerStateManagerReactorImpl* a, OdString* layerStateName, OdDbObjectId* layerStateId)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        // Same steps, raised before a layer state is deleted.
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pLayerStateToBeDeleted) != null)
        {
            LayerStateEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layerStateId);
            _ltmp_0000 = ((char*)kcr(layerStateName));
            _lret_0006 = new LayerStateEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pLayerStateToBeDeleted.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tng(LayerStateManagerReactorImpl* a, OdString* layerStateName)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pLayerStateDeleted) != null)
        {
            // Only the name is passed here: LayerStateDeletedEventArgs is built from the copied
            // string alone, with no ObjectId.
            LayerStateDeletedEventArgs _tmp_0001 = new LayerStateDeletedEventArgs(new string(((char*)kcr(layerStateName))));
            (tnl(((aqb*)pHandleReactor))).m_pLayerStateDeleted.Invoke(null, _tmp_0001);
        }
    }

    // Method declaration :
    internal static void tnh(LayerStateManagerReactorImpl* a, OdString* layerStateName, OdDbObjectId* layerStateId)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        // Same name-and-id steps, raised for an aborted delete.
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pAbortLayerStateDelete) != null)
        {
            LayerStateEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layerStateId);
            _ltmp_0000 = ((char*)kcr(layerStateName));
            _lret_0006 = new LayerStateEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pAbortLayerStateDelete.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tni(LayerStateManagerReactorImpl* a, OdString* oldLayerStateName, OdString* newLayerStateName)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pLayerStateToBeRenamed) != null)
        {
            LayerStateRenameEventArgs _lret_0007;
            // The new name goes through kcr before the old one, but the constructor takes old then
            // new, so _ltmp_0001 holds the old name. Example: renaming "A" to "B" gives arguments
            // ("A", "B").
            char* _ltmp_0000 = ((char*)kcr(newLayerStateName));
            char* _ltmp_0001 = ((char*)kcr(oldLayerStateName));
            _lret_0007 = new LayerStateRenameEventArgs(new string(_ltmp_0001), new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pLayerStateToBeRenamed.Invoke(null, _lret_0007);
        }
    }

    // Method declaration :
    internal static void tnj(LayerStateManagerReactorImpl* a, OdString* oldLayerStateName, OdString* newLayerStateName)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pLayerStateRenamed) != null)
        {
            LayerStateRenameEventArgs _lret_0007;
            // Same old-then-new order as tni, raised after the rename.
            char* _ltmp_0000 = ((char*)kcr(newLayerStateName));
            char* _ltmp_0001 = ((char*)kcr(oldLayerStateName));
            _lret_0007 = new LayerStateRenameEventArgs(new string(_ltmp_0001), new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pLayerStateRenamed.Invoke(null, _lret_0007);
        }
    }

    // Method declaration :
    internal static void tnk(LayerStateManagerReactorImpl* a, OdString* oldLayerStateName, OdString* newLayerStateName)
    {
        LayerStateManagerReactorImpl* pHandleReactor = ((LayerStateManagerReactorImpl*)((nint)a + 4));
        if (((System.MulticastDelegate)(tnl(((aqb*)pHandleReactor))).m_pAbortLayerStateRename) != null)
        {
            LayerStateRenameEventArgs _lret_0007;
            // Same old-then-new order, raised for an aborted rename.
            char* _ltmp_0000 = ((char*)kcr(newLayerStateName));
            char* _ltmp_0001 = ((char*)kcr(oldLayerStateName));
            _lret_0007 = new LayerStateRenameEventArgs(new string(_ltmp_0001), new string(_ltmp_0000));
            (tnl(((aqb*)pHandleReactor))).m_pAbortLayerStateRename.Invoke(null, _lret_0007);
        }
    }

    // Method declaration :
    [SecuritySafeCritical()]
    internal static LayerStateManager tnl(aqb* a)
    {
        // Turns the 32-bit slot value back into the GCHandle and casts its target to
        // LayerStateManager. If tmq has run but tmo has not, the target is null and the
        // forwarders' member access fails, so tmo must be called before any callback arrives.
        System.IntPtr _ptmp = ((System.IntPtr)(*((int*)a)));
        System.Runtime.InteropServices.GCHandle _htmp = ((System.Runtime.InteropServices.GCHandle)_ptmp);
        return ((LayerStateManager)_htmp.Target);
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, fo.__clr_placement_new_t __unnamed002)
    {
        // Placement new for the fo tag; returns _Where.
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, fo.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static OdDbLayerTableRecord* tnm(axh* a)
    {
        // Returns the OdDbLayerTableRecord pointer held in the axh slot; tnu below does the same.
        return ((OdDbLayerTableRecord*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static axh* tno(axh* a, OdBaseObjectPtr* pObject)
    {
        *((int*)a) = ((int)0);
        // Overload taking OdBaseObjectPtr: the slot is cleared, then tnr gets the first word of
        // pObject, just as in the OdRxObjectPtr overload further down.
        tnr(a, ((int)(*(int*)pObject)));
        return ((axh*)a);
    }

    // Method declaration :
    internal static OdDbSymbolTableIterator* adnu(aew* a)
    {
        // Returns the OdDbSymbolTableIterator pointer held in the aew slot, leaving the slot
        // unchanged.
        return ((OdDbSymbolTableIterator*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, ix.__clr_placement_new_t __unnamed002)
    {
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, ix.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static OdDbLayerTableRecord* tnu(axh* a)
    {
        return ((OdDbLayerTableRecord*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static axh* tno(axh* a, OdRxObjectPtr* pObject)
    {
        *((int*)a) = ((int)0);
        // OdRxObjectPtr overload of tno: the same clear-then-tnr order as the OdBaseObjectPtr one.
        tnr(a, ((int)(*(int*)pObject)));
        return ((axh*)a);
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, dx.__clr_placement_new_t __unnamed002)
    {
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, dx.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, oj.__clr_placement_new_t __unnamed002)
    {
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, oj.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool tnv(OdMgLayoutPaperPE* a, OdDbLayout* pThis, OdGiWorldDraw* pWd, OdGePoint3d* points)
    {
        // The collection receives four points: the OdGePoint3d at points and those 24, 48 and 72
        // bytes further on, 24 bytes being three doubles (x, y, z). The native array must
        // therefore hold at least four points.
        Point3dCollection _tmp_0000 = new Point3dCollection();
        nint _ctmp_0000;
        nint _ctmp_0001;
        Point3d _ltmp_0000;
        Point3d _ltmp_0001;
        Point3d _ltmp_0002;
        Point3d _tmp_0001 = new Point3d(points);
        _tmp_0000.Add(_tmp_0001);
        _ltmp_0000 = new Point3d((OdGePoint3d*)((nint)points + 24));
        _tmp_0000.Add(_ltmp_0000);
        _ltmp_0001 = new Point3d((OdGePoint3d*)((nint)points + 48));
        _tmp_0000.Add(_ltmp_0001);
        _ltmp_0002 = new Point3d((OdGePoint3d*)((nint)points + 72));
        _tmp_0000.Add(_ltmp_0002);
        // The draw-context and layout pointers are wrapped as IntPtr for the managed ImpWorldDraw
        // and Layout objects, and both are built with false as the second argument.
        _ctmp_0000 = new System.IntPtr(pWd);
        _ctmp_0001 = new System.IntPtr(pThis);
        // The LayoutPaperPE comes from the GCHandle slot 4 bytes into a, read through tod.
        // DrawPaper's bool result is returned and marshalled as a single byte (U1).
        return tod(((cft*)((nint)a + 4))).DrawPaper(new Layout(_ctmp_0001, false), new ImpWorldDraw(_ctmp_0000, false), _tmp_0000);
    }

    // Method declaration :
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool tnw(OdMgLayoutPaperPE* a, OdDbLayout* pThis, OdGiWorldDraw* pWd, OdGePoint3d* points)
    {
        Point3dCollection _tmp_0000 = new Point3dCollection();
        nint _ctmp_0000;
        nint _ctmp_0001;
        Point3d _ltmp_0000;
        Point3d _ltmp_0001;
        Point3d _ltmp_0002;
        Point3d _tmp_0001 = new Point3d(points);
        _tmp_0000.Add(_tmp_0001);
        _ltmp_0000 = new Point3d((OdGePoint3d*)((nint)points + 24));
        _tmp_0000.Add(_ltmp_0000);
        _ltmp_0001 = new Point3d((OdGePoint3d*)((nint)points + 48));
        _tmp_0000.Add(_ltmp_0001);
        _ltmp_0002 = new Point3d((OdGePoint3d*)((nint)points + 72));
        _tmp_0000.Add(_ltmp_0002);
        _ctmp_0000 = new System.IntPtr(pWd);
        _ctmp_0001 = new System.IntPtr(pThis);
        // Same point gathering and wrapping as tnv, but the call goes to DrawBorder.
        return tod(((cft*)((nint)a + 4))).DrawBorder(new Layout(_ctmp_0001, false), new ImpWorldDraw(_ctmp_0000, false), _tmp_0000);
    }

    // Method declaration :
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool tnx(OdMgLayoutPaperPE* a, OdDbLayout* pThis, OdGiWorldDraw* pWd, OdGePoint3d* points)
    {
        Point3dCollection _tmp_0000 = new Point3dCollection();
        nint _ctmp_0000;
        nint _ctmp_0001;
        Point3d _ltmp_0000;
        Point3d _ltmp_0001;
        Point3d _ltmp_0002;
        Point3d _tmp_0001 = new Point3d(points);
        _tmp_0000.Add(_tmp_0001);
        _ltmp_0000 = new Point3d((OdGePoint3d*)((nint)points + 24));
        _tmp_0000.Add(_ltmp_0000);
        _ltmp_0001 = new Point3d((OdGePoint3d*)((nint)points + 48));
        _tmp_0000.Add(_ltmp_0001);
        _ltmp_0002 = new Point3d((OdGePoint3d*)((nint)points + 72));
        _tmp_0000.Add(_ltmp_0002);
        _ctmp_0000 = new System.IntPtr(pWd);
        _ctmp_0001 = new System.IntPtr(pThis);
        // Same steps again, calling DrawMargins; all three forwarders share one LayoutPaperPE per
        // handle.
        return tod(((cft*)((nint)a + 4))).DrawMargins(new Layout(_ctmp_0001, false), new ImpWorldDraw(_ctmp_0000, false), _tmp_0000);
    }

    // Method declaration :
    internal static OdMgLayoutPaperPE* tny(cfr* a)
    {
        // Returns the OdMgLayoutPaperPE pointer held in the cfr slot.
        return ((OdMgLayoutPaperPE*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static int toa(cfs* a)
    {
        // For cfs the OdRefCounter lies 8 bytes in, unlike the 16-byte offset in cfq and cfw. toa
        // returns xre's result, and toc passes the counter to xrf.
        return xre(((OdRefCounter*)((nint)a + 8)));
    }

    // Method declaration :
    internal static void toc(cfs* a)
    {
        xrf(((OdRefCounter*)((nint)a + 8)));
    }

    // Method declaration :
    [SecuritySafeCritical()]
    internal static LayoutPaperPE tod(cft* a)
    {
        System.IntPtr _ptmp = ((System.IntPtr)(*((int*)a)));
        System.Runtime.InteropServices.GCHandle _htmp = ((System.Runtime.InteropServices.GCHandle)_ptmp);
        // Reads the LayoutPaperPE behind the cft slot. A handle whose target is still null yields
        // null, so toe must run before the paper forwarders are called.
        return ((LayoutPaperPE)_htmp.Target);
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static cft* toe(cft* a, LayoutPaperPE t)
    {
        System.IntPtr _ptmp = ((System.IntPtr)(*((int*)a)));
        System.Runtime.InteropServices.GCHandle _htmp = ((System.Runtime.InteropServices.GCHandle)_ptmp);
        // Swaps the target in place while the handle value in the slot stays the same.
        _htmp.Target = t;
        return ((cft*)a);
    }

    // Method declaration :
    internal static cfr* toh(cfr* a, OdMgLayoutPaperPE* pObject, OdRxObjMod __unnamed001)
    {
        *((int*)a) = ((int)pObject);
        // Stores the OdMgLayoutPaperPE pointer without releasing a previous one; the OdRxObjMod
        // value is not used.
        return ((cfr*)a);
    }

    // Method declaration :
    internal static void toi(void* p)
    {
        // Passes p to odrxFree.
        odrxFree(p);
    }

    // Method declaration :
    internal static void tos(OdDbLayoutPaperPE* a)
    {
        // Hands the layout-paper extension, viewed as OdRxObject, to xri.
        xri(((OdRxObject*)a));
    }

    // Method declaration :
    internal static void tou(void* p)
    {
        // Passes p to odrxFree.
        odrxFree(p);
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static void tov(cft* a)
    {
        System.IntPtr _ptmp = ((System.IntPtr)(*((int*)a)));
        System.Runtime.InteropServices.GCHandle _htmp = ((System.Runtime.InteropServices.GCHandle)_ptmp);
        // Frees the LayoutPaperPE handle, and the line below zeroes the slot; after that, tod
        // cannot be used until tow allocates again.
        _htmp.Free();
        *((int*)a) = ((int)0);
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecuritySafeCritical()]
    internal static cft* tow(cft* a)
    {
        // Allocates the cft handle with a null target, to be set later by toe and released by tov.
        System.IntPtr _ptmp = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((object)null)));
        *((int*)a) = ((int)(_ptmp.ToPointer()));
        return ((cft*)a);
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, dh.__clr_placement_new_t __unnamed002)
    {
        // Placement new for the dh tag; returns _Where.
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, dh.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static void tpb(OdDbLayoutManagerReactor* a)
    {
        // Hands the layout-manager reactor, viewed as OdRxObject, to xri.
        xri(((OdRxObject*)a));
    }

    // Method declaration :
    internal static LayoutManagerReactorImpl* tpd(cfv* a)
    {
        // Detaches the LayoutManagerReactorImpl pointer: the value is returned and the slot is
        // left at 0, just as in tmj.
        int ____lret_0010 = (int)(*(int*)a);
        *((int*)a) = ((int)0);
        return ((LayoutManagerReactorImpl*)____lret_0010);
    }

    // Method declaration :
    internal static int tpf(cfw* a)
    {
        // Uses the counter 16 bytes into cfw: tpf returns xre's result for it, and tph passes it
        // to xrf.
        return xre(((OdRefCounter*)((nint)a + 16)));
    }

    // Method declaration :
    internal static void tph(cfw* a)
    {
        xrf(((OdRefCounter*)((nint)a + 16)));
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static cfx* tpi(cfx* a, LayoutManager t)
    {
        System.IntPtr _ptmp = ((System.IntPtr)(*((int*)a)));
        System.Runtime.InteropServices.GCHandle _htmp = ((System.Runtime.InteropServices.GCHandle)_ptmp);
        // Sets the LayoutManager as the target of the handle that tpk allocated, keeping the same
        // handle value in the slot.
        _htmp.Target = t;
        return ((cfx*)a);
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecurityCritical()]
    internal static void tpj(cfx* a)
    {
        System.IntPtr _ptmp = ((System.IntPtr)(*((int*)a)));
        System.Runtime.InteropServices.GCHandle _htmp = ((System.Runtime.InteropServices.GCHandle)_ptmp);
        // Frees the LayoutManager handle, and the slot is zeroed on the next line.
        _htmp.Free();
        *((int*)a) = ((int)0);
    }

    // Method declaration :
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [SecuritySafeCritical()]
    internal static cfx* tpk(cfx* a)
    {
        // Allocates the cfx handle with a null target; tpi then sets the LayoutManager and tpj
        // releases the handle.
        System.IntPtr _ptmp = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((object)null)));
        *((int*)a) = ((int)(_ptmp.ToPointer()));
        return ((cfx*)a);
    }

    // Method declaration :
    internal static OdDbLayoutManager* tpl(aqz* a)
    {
        // Returns the OdDbLayoutManager pointer held in the aqz slot.
        return ((OdDbLayoutManager*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static OdDbLayout* tpn(aff* a)
    {
        // Returns the OdDbLayout pointer held in the aff slot.
        return ((OdDbLayout*)(((int)(*(int*)a))));
    }

    // Method declaration :
    internal static cfv* tpr(cfv* a, LayoutManagerReactorImpl* pObject, OdRxObjMod __unnamed001)
    {
        *((int*)a) = ((int)pObject);
        // Stores the reactor pointer without releasing an earlier one; the OdRxObjMod argument is
        // ignored.
        return ((cfv*)a);
    }

    // Method declaration :
    internal static void tps(void* p)
    {
        // tps and tpx only pass p to odrxFree.
        odrxFree(p);
    }

    // Method declaration :
    internal static void tpx(void* p)
    {
        odrxFree(p);
    }

    // Method declaration :
    internal static void* @new(uint __unnamed000, void* _Where, ek.__clr_placement_new_t __unnamed002)
    {
        // Placement new for the ek tag; returns _Where.
        return ((void*)_Where);
    }

    // Method declaration :
    internal static void delete(void* A_0, void* A_1, ek.__clr_placement_new_t A_2)
    {
    }

    // Method declaration :
    internal static void tpy(LayoutManagerReactorImpl* a, LayoutEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pAbortLayoutCopied.Invoke(null, e);
    }

    // Method declaration :
    internal static void tpz(LayoutManagerReactorImpl* a, LayoutEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pAbortLayoutRemoved.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqa(LayoutManagerReactorImpl* a, LayoutRenamedEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pAbortLayoutRename.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqb(LayoutManagerReactorImpl* a, LayoutCopiedEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pLayoutCopied.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqc(LayoutManagerReactorImpl* a, LayoutEventArgs e)
    {
        // The slot 4 bytes into the reactor is read as cfx twice: once through tqx for the
        // delegate and once through tqy for the sender. Here the sender is tqy's result, whereas
        // the other layout raisers pass null.
        LayoutManagerReactorImpl* pHandleReactor = ((LayoutManagerReactorImpl*)((nint)a + 4));
        (tqx(((cfx*)pHandleReactor))).m_pLayoutCreated.Invoke(tqy(((cfx*)pHandleReactor)), e);
    }

    // Method declaration :
    internal static void tqd(LayoutManagerReactorImpl* a, LayoutEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pLayoutRemoved.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqe(LayoutManagerReactorImpl* a, LayoutRenamedEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pLayoutRenamed.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqf(LayoutManagerReactorImpl* a, System.EventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pLayoutsReordered.Invoke(((object)null), e);
    }

    // Method declaration :
    internal static void tqg(LayoutManagerReactorImpl* a, LayoutEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pLayoutSwitched.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqh(LayoutManagerReactorImpl* a, LayoutEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pLayoutToBeCopied.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqi(LayoutManagerReactorImpl* a, LayoutEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pLayoutToBeRemoved.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqj(LayoutManagerReactorImpl* a, LayoutRenamedEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pLayoutToBeRenamed.Invoke(null, e);
    }

    // Method declaration :
    internal static void tqk(LayoutManagerReactorImpl* a, PlotStyleTableChangedEventArgs e)
    {
        (tqx(((cfx*)((nint)a + 4)))).m_pPlotStyleTableChanged.Invoke(null, e);
    }

    // Method declaration :
    internal static void tql(LayoutManagerReactorImpl* a, OdString* layoutName, OdDbObjectId* layoutId)
    {
        // Checks the created delegate before building any arguments. It then hands over to tqc,
        // which reads the delegate again and supplies the tqy sender.
        if (((System.MulticastDelegate)(tqx(((cfx*)((nint)a + 4)))).m_pLayoutCreated) != null)
        {
            char* _ltmp_0000;
            ObjectId _tmp_0000 = new ObjectId(layoutId);
            _ltmp_0000 = ((char*)kcr(layoutName));
            // The copied name and the wrapped id form the LayoutEventArgs that tqc raises.
            tqc(a, new LayoutEventArgs(_tmp_0000, new string(_ltmp_0000)));
        }
    }

    // Method declaration :
    internal static void tqm(LayoutManagerReactorImpl* a, OdString* layoutName, OdDbObjectId* layoutId)
    {
        // Same slot lookup as tql, but this one raises the to-be-removed delegate itself with a
        // null sender.
        LayoutManagerReactorImpl* pHandleReactor = ((LayoutManagerReactorImpl*)((nint)a + 4));
        if (((System.MulticastDelegate)(tqx(((cfx*)pHandleReactor))).m_pLayoutToBeRemoved) != null)
        {
            LayoutEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layoutId);
            _ltmp_0000 = ((char*)kcr(layoutName));
            _lret_0006 = new LayoutEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tqx(((cfx*)pHandleReactor))).m_pLayoutToBeRemoved.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tqn(LayoutManagerReactorImpl* a, OdString* layoutName, OdDbObjectId* layoutId)
    {
        // Same steps, raised after a layout is removed.
        LayoutManagerReactorImpl* pHandleReactor = ((LayoutManagerReactorImpl*)((nint)a + 4));
        if (((System.MulticastDelegate)(tqx(((cfx*)pHandleReactor))).m_pLayoutRemoved) != null)
        {
            LayoutEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layoutId);
            _ltmp_0000 = ((char*)kcr(layoutName));
            _lret_0006 = new LayoutEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tqx(((cfx*)pHandleReactor))).m_pLayoutRemoved.Invoke(null, _lret_0006);
        }
    }

    // Method declaration :
    internal static void tqo(LayoutManagerReactorImpl* a, OdString* layoutName, OdDbObjectId* layoutId)
    {
        // Same steps, raised when a layout removal is aborted.
        LayoutManagerReactorImpl* pHandleReactor = ((LayoutManagerReactorImpl*)((nint)a + 4));
        if (((System.MulticastDelegate)(tqx(((cfx*)pHandleReactor))).m_pAbortLayoutRemoved) != null)
        {
            LayoutEventArgs _lret_0006;
            char* _ltmp_0000;
            ObjectId _tmp_0001 = new ObjectId(layoutId);
            _ltmp_0000 = ((char*)kcr(layoutName));
            _lret_0006 = new LayoutEventArgs(_tmp_0001, new string(_ltmp_0000));
            (tqx(((cfx*)pHandleReactor))).m_pAbortLayoutRemoved.Invoke(null, _lret_0006);
        }
    }

}
