/*
 * Bridges native callbacks into managed events and exposes raw native pointers to managed code.
 * Layout-manager and object-reactor callbacks step 4 bytes past the native object to a slot
 * holding a GCHandle value. They resolve that slot to the managed LayoutManager or
 * DBObjectEventExtender and raise the matching event with argument objects built from the native
 * ids, strings and objects. Holder helpers read, zero or fill a 4-byte pointer slot, and array
 * helpers move 16 bytes between element data and the reference-counted header before it. Overrule
 * callbacks forward Open and Close to a managed handler and turn its Teigha exceptions into result
 * codes.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using Teigha.Core;
using Teigha.Data;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Gs;
using Teigha.Gs.Runtime;
using Teigha.Runtime;
using Teigha.Trace;
using oz;
using ie;
using ep;
using ht;
using qw;
using ip;
using ng;
using hx;
using hh;
using np;
using sk;
using qt;
using rg;
using rd;
using de;
using sf;
using lj;
using gc;
using gs;
using pw;
using mz;
using aq;
using qb;
using cr;
using cv;
using nq;
using lk;
using ow;
using pk;
using iv;

internal partial class Module1
{
	/// <summary>
	/// Imported with this-call convention on a header pointer; tso and txf read its integer result
	/// and test whether it is above 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal static unsafe extern int xre(OdRefCounter* p0);

	/// <summary>
	/// Called by tsk and twt on a buffer header, and by ojc on the header 16 bytes before a freshly
	/// copied data pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal static unsafe extern int xrf(OdRefCounter* p0);

	/// <summary>
	/// Called by ttk before it optionally passes the same pointer on to delete.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal static unsafe extern void yrw(OdDbLoftOptions* A_0);

	/// <summary>
	/// Raises the layout-to-be-copied event with a null sender, but only when a handler is
	/// attached; with no subscriber the native strings are never read.
	/// </summary>
	internal unsafe static void tqp(LayoutManagerReactorImpl* a, OdString* layoutName, OdDbObjectId* layoutId)
	{
		// The 4-byte step skips the leading native field to reach the slot whose first int is the
		// GCHandle value that tqx resolves.
		LayoutManagerReactorImpl* ptr = (LayoutManagerReactorImpl*)((byte*)a + 4);
		if (tqx((cfx*)ptr).m_pLayoutToBeCopied != null)
		{
			// kcr yields a character pointer into the native string, and new string(char*) copies
			// characters up to the first null, so later native changes do not affect the event
			// text.
			tqx((cfx*)ptr).m_pLayoutToBeCopied(null, new LayoutEventArgs(new ObjectId(layoutId), new string((char*)(void*)kcr(layoutName))));
		}
	}

	/// <summary>
	/// Resolves the handle once for the null check and again for the call; the event args take the
	/// old id and new id first, then the old and new names, in that order.
	/// </summary>
	internal unsafe static void tqq(LayoutManagerReactorImpl* a, OdString* oldLayoutName, OdDbObjectId* oldLayoutId, OdString* newLayoutName, OdDbObjectId* newLayoutId)
	{
		if (tqx((cfx*)((byte*)a + 4)).m_pLayoutCopied != null)
		{
			tqx((cfx*)((byte*)a + 4)).m_pLayoutCopied(null, new LayoutCopiedEventArgs(new ObjectId(oldLayoutId), new ObjectId(newLayoutId), new string((char*)(void*)kcr(oldLayoutName)), new string((char*)(void*)kcr(newLayoutName))));
		}
	}

	/// <summary>
	/// Raises the abort-copy event with the same id and name pairing as tqp, again skipping the
	/// call when no handler is attached.
	/// </summary>
	internal unsafe static void tqr(LayoutManagerReactorImpl* a, OdString* layoutName, OdDbObjectId* layoutId)
	{
		LayoutManagerReactorImpl* ptr = (LayoutManagerReactorImpl*)((byte*)a + 4);
		if (tqx((cfx*)ptr).m_pAbortLayoutCopied != null)
		{
			tqx((cfx*)ptr).m_pAbortLayoutCopied(null, new LayoutEventArgs(new ObjectId(layoutId), new string((char*)(void*)kcr(layoutName))));
		}
	}

	/// <summary>
	/// Native arguments put both names before the id, but LayoutRenamedEventArgs takes the id
	/// first, so the order is rearranged here.
	/// </summary>
	internal unsafe static void tqs(LayoutManagerReactorImpl* a, OdString* oldLayoutName, OdString* newLayoutName, OdDbObjectId* layoutId)
	{
		LayoutManagerReactorImpl* ptr = (LayoutManagerReactorImpl*)((byte*)a + 4);
		if (tqx((cfx*)ptr).m_pLayoutToBeRenamed != null)
		{
			tqx((cfx*)ptr).m_pLayoutToBeRenamed(null, new LayoutRenamedEventArgs(new ObjectId(layoutId), new string((char*)(void*)kcr(oldLayoutName)), new string((char*)(void*)kcr(newLayoutName))));
		}
	}

	/// <summary>
	/// Same argument reordering as tqs, but raises the renamed event that follows the to-be-renamed
	/// one.
	/// </summary>
	internal unsafe static void tqt(LayoutManagerReactorImpl* a, OdString* oldLayoutName, OdString* newLayoutName, OdDbObjectId* layoutId)
	{
		LayoutManagerReactorImpl* ptr = (LayoutManagerReactorImpl*)((byte*)a + 4);
		if (tqx((cfx*)ptr).m_pLayoutRenamed != null)
		{
			tqx((cfx*)ptr).m_pLayoutRenamed(null, new LayoutRenamedEventArgs(new ObjectId(layoutId), new string((char*)(void*)kcr(oldLayoutName)), new string((char*)(void*)kcr(newLayoutName))));
		}
	}

	/// <summary>
	/// Raises the abort-rename event with the same id, old name and new name triple that tqs and
	/// tqt pass.
	/// </summary>
	internal unsafe static void tqu(LayoutManagerReactorImpl* a, OdString* oldLayoutName, OdString* newLayoutName, OdDbObjectId* layoutId)
	{
		LayoutManagerReactorImpl* ptr = (LayoutManagerReactorImpl*)((byte*)a + 4);
		if (tqx((cfx*)ptr).m_pAbortLayoutRename != null)
		{
			tqx((cfx*)ptr).m_pAbortLayoutRename(null, new LayoutRenamedEventArgs(new ObjectId(layoutId), new string((char*)(void*)kcr(oldLayoutName)), new string((char*)(void*)kcr(newLayoutName))));
		}
	}

	/// <summary>
	/// Only the layout being switched to is reported; the event carries its id and name.
	/// </summary>
	internal unsafe static void tqv(LayoutManagerReactorImpl* a, OdString* newLayoutName, OdDbObjectId* newLayoutId)
	{
		LayoutManagerReactorImpl* ptr = (LayoutManagerReactorImpl*)((byte*)a + 4);
		if (tqx((cfx*)ptr).m_pLayoutSwitched != null)
		{
			tqx((cfx*)ptr).m_pLayoutSwitched(null, new LayoutEventArgs(new ObjectId(newLayoutId), new string((char*)(void*)kcr(newLayoutName))));
		}
	}

	/// <summary>
	/// The event pairs the layout id with the new table name; the previous table name is not passed
	/// to handlers.
	/// </summary>
	internal unsafe static void tqw(LayoutManagerReactorImpl* a, OdString* newTableName, OdDbObjectId* layoutId)
	{
		LayoutManagerReactorImpl* ptr = (LayoutManagerReactorImpl*)((byte*)a + 4);
		if (tqx((cfx*)ptr).m_pPlotStyleTableChanged != null)
		{
			tqx((cfx*)ptr).m_pPlotStyleTableChanged(null, new PlotStyleTableChangedEventArgs(new ObjectId(layoutId), new string((char*)(void*)kcr(newTableName))));
		}
	}

	/// <summary>
	/// Reads the first int of the slot as a GCHandle value and casts its target. A zero value makes
	/// the GCHandle conversion throw, and a target of another type makes the cast throw
	/// InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static LayoutManager tqx(cfx* a)
	{
		GCHandle val = (GCHandle)new IntPtr(*(int*)a);
		return (LayoutManager)val.Target;
	}

	/// <summary>
	/// Resolves the slot exactly as tqx does, returning the LayoutManager held by the GCHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static LayoutManager tqy(cfx* a)
	{
		GCHandle val = (GCHandle)new IntPtr(*(int*)a);
		return (LayoutManager)val.Target;
	}

	/// <summary>
	/// Placement form of new: it allocates nothing and returns the supplied address, so
	/// construction happens in storage the caller already owns.
	/// </summary>
	internal unsafe static void* @new(uint _0, void* _Where, oz.__clr_placement_new_t _2)
	{
		return _Where;
	}

	/// <summary>
	/// Matches the placement new above; since nothing was allocated there is nothing to free, so
	/// the body is empty.
	/// </summary>
	internal unsafe static void delete(void* A_0, void* A_1, oz.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Reads the 4-byte holder slot as the object pointer; a zero slot yields a null pointer.
	/// </summary>
	internal unsafe static OdDbLeader* tra(aus* a)
	{
		return (OdDbLeader*)(*(int*)a);
	}

	/// <summary>
	/// The slot is zeroed before tre runs so that tre starts from an empty holder rather than a
	/// stale pointer; the first int of pObject is what is handed over.
	/// </summary>
	internal unsafe static aus* trc(aus* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tre(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, rd.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, rd.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Same read-the-slot pattern as tra, typed for OdDbLight.
	/// </summary>
	internal unsafe static OdDbLight* trg(auu* a)
	{
		return (OdDbLight*)(*(int*)a);
	}

	/// <summary>
	/// Same zero-then-assign order as trc, delegating the assignment to trk.
	/// </summary>
	internal unsafe static auu* tri(auu* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		trk(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, ha.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ha.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDb2LineAngularDimension* trm(avr* a)
	{
		return (OdDb2LineAngularDimension*)(*(int*)a);
	}

	internal unsafe static avr* tro(avr* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		trq(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, np.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, np.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint _0, void* _Where, qb.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, qb.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Another typed slot read; the result is only as valid as the pointer last stored in the
	/// holder.
	/// </summary>
	internal unsafe static OdDbLinetypeTableRecord* trs(awi* a)
	{
		return (OdDbLinetypeTableRecord*)(*(int*)a);
	}

	internal unsafe static awi* tru(awi* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		trw(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, nq.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint _0, void* _Where, sf.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, sf.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint _0, void* _Where, mz.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, mz.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Returns the stored pointer without checking it, so callers must test for null themselves.
	/// </summary>
	internal unsafe static OdDbLinkedTableData* trz(aso* a)
	{
		return (OdDbLinkedTableData*)(*(int*)a);
	}

	internal unsafe static aso* tsb(aso* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tsd(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, gc.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, gc.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// The holder stores a pointer to the element data; subtracting 16 gives the buffer header, so
	/// data at 0x1010 maps to a header at 0x1000 passed to tsl.
	/// </summary>
	internal unsafe static void tse(bpk* a)
	{
		tsl((bpk.Buffer*)(*(int*)a - 16));
	}

	internal unsafe static OdDbEntity* tsi(aan* a)
	{
		return (OdDbEntity*)(*(int*)a);
	}

	internal unsafe static aan* tsj(aan* a, OdDbEntity* pObject)
	{
		tsv(a, pObject);
		return a;
	}

	/// <summary>
	/// Passes the header itself, not the data pointer, to the imported xrf.
	/// </summary>
	internal unsafe static void tsk(bpk.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	/// <summary>
	/// Inverse of tsp: header plus 16 is the first element, so a header at 0x1000 gives elements
	/// starting at 0x1010.
	/// </summary>
	internal unsafe static aan* tsn(bpk.Buffer* a)
	{
		return (aan*)((byte*)a + 16);
	}

	/// <summary>
	/// Finds the header 16 bytes before the stored data pointer and reports true only when xre
	/// returns more than 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool tso(bpk* a)
	{
		return xre((OdRefCounter*)(*(int*)a - 16)) > 1;
	}

	/// <summary>
	/// Returns the header address without touching its count.
	/// </summary>
	internal unsafe static bpk.Buffer* tsp(bpk* a)
	{
		return (bpk.Buffer*)(*(int*)a - 16);
	}

	/// <summary>
	/// Constant false with no inputs; callers branching on it always take the false path.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool tta()
	{
		return false;
	}

	/// <summary>
	/// Runs tte on each 4-byte element from last to first. With numObjects 3, ptr starts at
	/// objects+12 and visits +8, +4 and +0. The zero check matters because the do-while would
	/// otherwise decrement 0 to uint.MaxValue.
	/// </summary>
	internal unsafe static void ttb(aan* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			aan* ptr = (aan*)((byte*)objects + numObjects * 4u);
			do
			{
				numObjects--;
				ptr = (aan*)((byte*)ptr - 4);
				tte(ptr);
			}
			while (numObjects > 0u);
		}
	}

	/// <summary>
	/// Reads the slot exactly like tsi.
	/// </summary>
	internal unsafe static OdDbEntity* adnl(aan* a)
	{
		return (OdDbEntity*)(*(int*)a);
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal unsafe static aan* ttg(aan* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(uint _0, void* _Where, aq.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, aq.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Runs yrw on the object, and only when the low bit of A_1 is set also passes it to delete
	/// with size 4. A_1 of 1 does both steps, while 0 does only the first. The original pointer is
	/// returned either way.
	/// </summary>
	internal unsafe static void* ttk(OdDbLoftOptions* A_0, uint A_1)
	{
		yrw(A_0);
		if ((A_1 & 1) != 0)
		{
			delete(A_0, 4u);
		}
		return A_0;
	}

	internal unsafe static void* @new(uint _0, void* _Where, rg.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, rg.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbLongTransaction* ttm(arz* a)
	{
		return (OdDbLongTransaction*)(*(int*)a);
	}

	/// <summary>
	/// Zeroes the slot and then lets tts take the pointer held in pObject, as in trc.
	/// </summary>
	internal unsafe static arz* tto(arz* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tts(a, *(int*)pObject);
		return a;
	}

	/// <summary>
	/// No matching assign helper appears here; this only reads the stored pointer.
	/// </summary>
	internal unsafe static OdDbLongTransWorkSetIterator* ttp(asa* a)
	{
		return (OdDbLongTransWorkSetIterator*)(*(int*)a);
	}

	internal unsafe static void* @new(uint _0, void* _Where, hx.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, hx.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint _0, void* _Where, pk.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, pk.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbMaterial* ttv(aoe* a)
	{
		return (OdDbMaterial*)(*(int*)a);
	}

	internal unsafe static aoe* ttx(aoe* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		ttz(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, hh.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, hh.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbMentalRayRenderSettings* tub(ark* a)
	{
		return (OdDbMentalRayRenderSettings*)(*(int*)a);
	}

	internal unsafe static ark* tud(ark* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tuf(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, ip.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint _0, void* _Where, lj.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, lj.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Stores eventExt as the target of the GCHandle at offset 4 through tuv, then clears the 8
	/// bytes at offset 8.
	/// </summary>
	internal unsafe static void tug(OdMgObjectReactor* a, DBObjectEventExtender eventExt)
	{
		tuv((cba*)((byte*)a + 4), eventExt);
		*(long*)((byte*)a + 8) = 0L;
	}

	/// <summary>
	/// Every reactor callback below resolves the same handle slot through tuu and passes a fresh
	/// RXObject wrapper of the native object as the event sender.
	/// </summary>
	internal unsafe static void tuh(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_Cancelled(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	/// <summary>
	/// The sender wraps the source object and the args wrap the new copy; both casts to DBObject
	/// throw if the created wrapper is not a DBObject.
	/// </summary>
	internal unsafe static void tui(OdMgObjectReactor* a, OdDbObject* pObject, OdDbObject* pNewObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_Copied((DBObject)RXObject.Create((OdRxObject*)pObject), new ObjectEventArgs((DBObject)RXObject.Create((OdRxObject*)pNewObject)));
	}

	/// <summary>
	/// One wrapper serves as both sender and args subject; the erasing flag arrives as a single
	/// byte because of the U1 marshalling.
	/// </summary>
	internal unsafe static void tuj(OdMgObjectReactor* a, OdDbObject* pObject, [MarshalAs(UnmanagedType.U1)] bool erasing)
	{
		DBObject value = (DBObject)RXObject.Create((OdRxObject*)pObject);
		tuu((cba*)((byte*)a + 4)).raise_Erased(value, new ObjectErasedEventArgs(value, erasing));
	}

	/// <summary>
	/// Raises Goodbye with empty EventArgs; only the sender identifies the object.
	/// </summary>
	internal unsafe static void tuk(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_Goodbye(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	internal unsafe static void tul(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_OpenedForModify(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	internal unsafe static void tum(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_Modified(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	/// <summary>
	/// Raises the same Modified event as tum, so handlers receive both notifications identically.
	/// </summary>
	internal unsafe static void tun(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_Modified(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	/// <summary>
	/// Sender is the owning object; the modified sub-object travels in ObjectEventArgs after a
	/// DBObject cast.
	/// </summary>
	internal unsafe static void tuo(OdMgObjectReactor* a, OdDbObject* pObject, OdDbObject* pSubObj)
	{
		tuu((cba*)((byte*)a + 4)).raise_SubObjectModified(RXObject.Create((OdRxObject*)pObject), new ObjectEventArgs((DBObject)RXObject.Create((OdRxObject*)pSubObj)));
	}

	internal unsafe static void tup(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_ModifyUndone(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	/// <summary>
	/// Raises ModifiedXData with only the sender, so handlers must reread the object to see what
	/// changed.
	/// </summary>
	internal unsafe static void tuq(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_ModifiedXData(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	internal unsafe static void tur(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_Unappended(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	internal unsafe static void tus(OdMgObjectReactor* a, OdDbObject* pObject)
	{
		tuu((cba*)((byte*)a + 4)).raise_Reappended(RXObject.Create((OdRxObject*)pObject), new EventArgs());
	}

	/// <summary>
	/// Only an id is available here, so the sender is null and the id is wrapped in
	/// ObjectClosedEventArgs.
	/// </summary>
	internal unsafe static void tut(OdMgObjectReactor* a, OdDbObjectId* objectId)
	{
		tuu((cba*)((byte*)a + 4)).raise_ObjectClosed(null, new ObjectClosedEventArgs(new ObjectId(objectId)));
	}

	/// <summary>
	/// Resolves the handle slot for reactor callbacks; it fails as tqx does if the slot is zero or
	/// holds another type.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DBObjectEventExtender tuu(cba* a)
	{
		GCHandle val = (GCHandle)new IntPtr(*(int*)a);
		return (DBObjectEventExtender)val.Target;
	}

	/// <summary>
	/// Replaces the target of a handle that must already exist in the slot, because the slot value
	/// is converted to a GCHandle before assignment. The slot pointer is returned for chaining.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cba* tuv(cba* a, DBObjectEventExtender t)
	{
		GCHandle val = (GCHandle)new IntPtr(*(int*)a);
		val.Target = t;
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, pw.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, pw.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbMInsertBlock* tux(att* a)
	{
		return (OdDbMInsertBlock*)(*(int*)a);
	}

	/// <summary>
	/// Zeroes the slot and then lets tvb store the pointer taken from pObject.
	/// </summary>
	internal unsafe static att* tuz(att* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tvb(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, co.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, co.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbMLeader* tve(aup* a)
	{
		return (OdDbMLeader*)(*(int*)a);
	}

	internal unsafe static aup* tvg(aup* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tvl(a, *(int*)pObject);
		return a;
	}

	/// <summary>
	/// Only clears the slot to zero, leaving an empty holder with no object attached.
	/// </summary>
	internal unsafe static auq* qjh(auq* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static OdDbMLeaderStyle* tvh(aur* a)
	{
		return (OdDbMLeaderStyle*)(*(int*)a);
	}

	/// <summary>
	/// Zeroes the slot, then lets tvn take the pointer from pObject.
	/// </summary>
	internal unsafe static aur* tvj(aur* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tvn(a, *(int*)pObject);
		return a;
	}

	internal unsafe static OdDbMText* adow(aam* a)
	{
		return (OdDbMText*)(*(int*)a);
	}

	internal unsafe static void* @new(uint _0, void* _Where, sk.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, sk.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbMline* tvp(aof* a)
	{
		return (OdDbMline*)(*(int*)a);
	}

	internal unsafe static aof* tvr(aof* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tvt(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, cv.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, cv.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbMlineStyle* tvv(ata* a)
	{
		return (OdDbMlineStyle*)(*(int*)a);
	}

	internal unsafe static ata* tvx(ata* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tvz(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, ow.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint _0, void* _Where, qw.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, qw.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint _0, void* _Where, qt.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, qt.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint _0, void* _Where, ie.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ie.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Same flag rule as ttk, but a set low bit passes a size of 272 to delete after twc runs.
	/// </summary>
	internal unsafe static void* twb(OdDbMTextFragment* A_0, uint A_1)
	{
		twc(A_0);
		if ((A_1 & 1) != 0)
		{
			delete(A_0, 272u);
		}
		return A_0;
	}

	/// <summary>
	/// Clears the holder first so that twg assigns into an empty slot.
	/// </summary>
	internal unsafe static aam* rqz(aam* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		twg(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, de.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint _0, void* _Where, lk.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, lk.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Steps back 16 bytes from the stored data pointer to the header before calling twu.
	/// </summary>
	internal unsafe static void twj(cga* a)
	{
		twu((cga.Buffer*)(*(int*)a - 16));
	}

	/// <summary>
	/// Copies the source data pointer into the destination and calls xrf on the header 16 bytes
	/// before it, so both holders then point at the same buffer.
	/// </summary>
	[SpecialName]
	internal unsafe static bkk* ojc(bkk* a, bkk* source)
	{
		int num = *(int*)source;
		*(int*)a = num;
		xrf((OdRefCounter*)(num - 16));
		return a;
	}

	internal unsafe static OdDbNurbSurface* twp(avo* a)
	{
		return (OdDbNurbSurface*)(*(int*)a);
	}

	internal unsafe static avo* twr(avo* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		txd(a, *(int*)pObject);
		return a;
	}

	internal unsafe static OdDbCurve* tws(ayc* a)
	{
		return (OdDbCurve*)(*(int*)a);
	}

	/// <summary>
	/// Hands the header directly to xrf, mirroring tsk for this array type.
	/// </summary>
	internal unsafe static void twt(cga.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	/// <summary>
	/// The first curve element sits 16 bytes after the header.
	/// </summary>
	internal unsafe static ayc* tww(cga.Buffer* a)
	{
		return (ayc*)((byte*)a + 16);
	}

	/// <summary>
	/// Returns the header address located 16 bytes before the stored data pointer.
	/// </summary>
	internal unsafe static cga.Buffer* twx(cga* a)
	{
		return (cga.Buffer*)(*(int*)a - 16);
	}

	internal unsafe static OdGeVector3d* adok(bkk* a)
	{
		return (OdGeVector3d*)(*(int*)a);
	}

	/// <summary>
	/// Same test as tso: true only when xre on the header returns more than 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool txf(cga* a)
	{
		return xre((OdRefCounter*)(*(int*)a - 16)) > 1;
	}

	/// <summary>
	/// Reverse-order destruction with a 4-byte stride, guarded against a zero count exactly as in
	/// ttb.
	/// </summary>
	internal unsafe static void txi(ayc* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			ayc* ptr = (ayc*)((byte*)objects + numObjects * 4u);
			do
			{
				numObjects--;
				ptr = (ayc*)((byte*)ptr - 4);
				txl(ptr);
			}
			while (numObjects > 0u);
		}
	}

	/// <summary>
	/// Always returns false, like tta.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool txk()
	{
		return false;
	}

	internal unsafe static OdDbCurve* adpf(ayc* a)
	{
		return (OdDbCurve*)(*(int*)a);
	}

	internal unsafe static ayc* txq(ayc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(uint _0, void* _Where, ht.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint _0, void* _Where, gs.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, gs.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbObjectContextCollectionIterator* txu(aoi* a)
	{
		return (OdDbObjectContextCollectionIterator*)(*(int*)a);
	}

	/// <summary>
	/// Zeroes the slot, then tya takes the pointer from pObject.
	/// </summary>
	internal unsafe static aok* txw(aok* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		tya(a, *(int*)pObject);
		return a;
	}

	internal unsafe static OdDbObjectContext* txx(aav* a)
	{
		return (OdDbObjectContext*)(*(int*)a);
	}

	internal unsafe static void* @new(uint _0, void* _Where, ng.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ng.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Sets the 4-byte slot to zero and returns the same address.
	/// </summary>
	internal unsafe static vu* rjz(vu* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static void* @new(uint _0, void* _Where, cr.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint _0, void* _Where, re.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint _0, void* _Where, iv.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, iv.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint _0, void* _Where, ep.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ep.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// The managed overrule comes from the handle slot 20 bytes into the native object. Success
	/// returns 0, and a Teigha.Runtime.Exception is turned into its error status so it does not
	/// cross into native code. Other exception types are not caught here.
	/// </summary>
	internal unsafe static OdResult tye(MgObjectOverrule* a, OdDbObject* pSubject, OdDb.OpenMode mode)
	{
		try
		{
			tzl((cgi*)((byte*)a + 20)).Open((DBObject)RXObject.Create((OdRxObject*)pSubject), (OpenMode)mode);
			return 0;
		}
		catch (Teigha.Runtime.Exception ex)
		{
			// The managed ErrorStatus is cast straight to OdResult, so its numeric value passes
			// through unchanged.
			OdResult result = (OdResult)ex.ErrorStatus;
			return result;
		}
	}

	/// <summary>
	/// Mirrors tye for Close: returns 0 on success or the error status from a Teigha exception.
	/// </summary>
	internal unsafe static OdResult tyf(MgObjectOverrule* a, OdDbObject* pSubject)
	{
		try
		{
			tzl((cgi*)((byte*)a + 20)).Close((DBObject)RXObject.Create((OdRxObject*)pSubject));
			return 0;
		}
		catch (Teigha.Runtime.Exception ex)
		{
			OdResult result = (OdResult)ex.ErrorStatus;
			return result;
		}
	}
}
