/*
 * Bridges native drawing-database objects and managed wrappers through raw pointer arithmetic.
 * Many members read or write a single pointer-sized slot: typed getters dereference it, the
 * Init*Ptr helpers null the slot and then pass a source pointer to a helper, and the Attach*
 * helpers store a pointer directly. Managed PointRef and TransformOverrule instances are reached
 * from native memory through a GCHandle stored as a 32-bit value. The calls on that handle run in
 * order: the Init*Handle method creates it, Set* fills its target, Get* reads it, and Free*Handle
 * releases it and zeroes the slot. The PointRef* callbacks forward native calls to the managed
 * PointRef and copy results back into native buffers, while the color and transparency helpers
 * test packed 32-bit values.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using nr;

internal partial class Module1
{
	/// <summary>
	/// Passes the reference counter that sits 24 bytes into the object to xrf; the wrapper pointer
	/// itself is not changed.
	/// </summary>
	internal static unsafe void ReleaseOverruleReference(dbe* a)
	{
		xrf((OdRefCounter*)((byte*)a + 24));
	}

	/// <summary>
	/// Reads the GCHandle value stored as a 32-bit integer in the holder's first slot and returns
	/// its Target cast to TransformOverrule. Before SetTransformOverrule runs, the target is the
	/// null from InitTransformOverruleHandle, so this returns null. Once
	/// FreeTransformOverruleHandle has zeroed the slot, converting zero back to a GCHandle throws
	/// InvalidOperationException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static TransformOverrule GetTransformOverrule(dbf* a)
	{
		dbf* intPtr = a;
		IntPtr intPtr2 = new IntPtr(*(int*)intPtr);
		GCHandle gcHandle = (GCHandle)intPtr2;

		// The cast throws InvalidCastException if the handle was given an object of another type.
		return (TransformOverrule)gcHandle.Target;
	}

	/// <summary>
	/// Retargets the existing handle instead of allocating a new one, so the slot value stays the
	/// same and native code holding the slot sees the new target. Returns the holder for chaining.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static dbf* SetTransformOverrule(dbf* a, TransformOverrule t)
	{
		dbf* intPtr = a;
		IntPtr intPtr2 = new IntPtr(*(int*)intPtr);
		GCHandle gcHandle = (GCHandle)intPtr2;
		gcHandle.Target = t;

		return a;
	}

	/// <summary>
	/// Writes 1 into the integer field 8 bytes into the object; MarkOverruleInactive writes 0 to
	/// the same field.
	/// </summary>
	internal unsafe static void MarkOverruleActive(dbg* a)
	{
		*(int*)((byte*)a + 8) = 1;
	}

	internal unsafe static void MarkOverruleInactive(dbg* a)
	{
		*(int*)((byte*)a + 8) = 0;
	}

	/// <summary>
	/// Stores the native overrule pointer as a 32-bit int in the first slot. The attach mode
	/// argument is not consulted, so no reference counting happens here.
	/// </summary>
	internal unsafe static dbd* AttachTransformOverrule(dbd* a, MgTransformOverrule* pObject, OdRxObjMod attach)
	{
		*(int*)a = (int)pObject;

		return a;
	}

	internal unsafe static void FreeTransformOverruleMemory(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Both destroy helpers reinterpret their argument as dbg and pass it to vtq, so the wrapper
	/// and the MgTransformOverrule go through the same call.
	/// </summary>
	internal unsafe static void DestroyOverruleWrapper(dbe* a)
	{
		vtq((dbg*)a);
	}

	internal unsafe static void DestroyMgTransformOverrule(MgTransformOverrule* a)
	{
		vtq((dbg*)a);
	}

	internal unsafe static void DestroyTransformOverrule(OdDbTransformOverrule* a)
	{
		aabd((OdRxOverrule*)a);
	}

	internal unsafe static void FreeOverruleMemory(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Frees the GCHandle and then writes zero into the slot, so a later Get on this holder finds a
	/// zero handle instead of a stale, freed value. Call it once for each
	/// InitTransformOverruleHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeTransformOverruleHandle(dbf* a)
	{
		dbf* intPtr = a;
		IntPtr intPtr2 = new IntPtr(*(int*)intPtr);
		GCHandle gcHandle = (GCHandle)intPtr2;
		gcHandle.Free();

		*(int*)a = 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its value in the slot;
	/// SetTransformOverrule fills the target later. This must run before any Get, Set or Free on
	/// the holder, because each of those converts the slot back to a GCHandle.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static dbf* InitTransformOverruleHandle(dbf* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);

		*(int*)a = (int)intPtr;

		return a;
	}

	/// <summary>
	/// Placement form of new: returns the caller's address unchanged and ignores size and tag, so
	/// the object is built in storage the caller already owns. The overloads below differ only in
	/// the tag type, which selects the overload.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where, __clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// The matching placement delete does nothing, because the storage belongs to the caller and is
	/// not freed here.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place, __clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, rb.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, rb.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Returns the raw pointer held in the slot; the reference count is not touched.
	/// </summary>
	internal unsafe static OdDbUCSTableRecord* GetUcsTableRecord(awm* a)
	{
		return *(OdDbUCSTableRecord**)a;
	}

	/// <summary>
	/// Clears the slot first, so vuc starts from null rather than whatever the storage held. It
	/// then passes the raw pointer read from the first word of pObject. No type check is made here:
	/// that word is simply reinterpreted as an OdDbUCSTableRecord pointer.
	/// </summary>
	internal unsafe static awm* InitUcsTableRecordPtr(awm* a, OdRxObjectPtr* pObject)
	{
		*(OdDbUCSTableRecord**)a = null;

		vuc(a, *(OdDbUCSTableRecord**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, pq.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, pq.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbDgnDefinition* GetDgnDefinition(asg* a)
	{
		return *(OdDbDgnDefinition**)a;
	}

	/// <summary>
	/// Same pattern as InitUcsTableRecordPtr: null the slot, then pass the source pointer to vut.
	/// </summary>
	internal unsafe static asg* InitDgnDefinitionPtr(asg* a, OdRxObjectPtr* pObject)
	{
		*(OdDbDgnDefinition**)a = null;

		vut(a, *(OdDbDgnDefinition**)pObject);

		return a;
	}

	internal unsafe static OdDbDwfDefinition* GetDwfDefinition(ash* a)
	{
		return *(OdDbDwfDefinition**)a;
	}

	internal unsafe static ash* InitDwfDefinitionPtr(ash* a, OdRxObjectPtr* pObject)
	{
		*(OdDbDwfDefinition**)a = null;

		vuv(a, *(OdDbDwfDefinition**)pObject);

		return a;
	}

	/// <summary>
	/// Stores the pointer directly; the attach mode is ignored.
	/// </summary>
	internal unsafe static asj* AttachDgnUnderlayItem(asj* a, OdDbDgnUnderlayItem* pObject, OdRxObjMod attach)
	{
		*(OdDbDgnUnderlayItem**)a = pObject;

		return a;
	}

	/// <summary>
	/// GetUnderlayItem, AccessUnderlayItem and DereferenceUnderlayItem all return the same stored
	/// pointer.
	/// </summary>
	internal unsafe static OdDbUnderlayItem* GetUnderlayItem(asm* a)
	{
		return *(OdDbUnderlayItem**)a;
	}

	internal unsafe static OdDbUnderlayItem* AccessUnderlayItem(asm* a)
	{
		return *(OdDbUnderlayItem**)a;
	}

	internal unsafe static OdDbUnderlayItem* DereferenceUnderlayItem(asm* a)
	{
		return *(OdDbUnderlayItem**)a;
	}

	internal unsafe static void* @new(uint size, void* _Where, kb.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, kb.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, om.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, om.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbUnderlayHostPE* GetUnderlayHostPE(ask* a)
	{
		return *(OdDbUnderlayHostPE**)a;
	}

	internal unsafe static ask* InitUnderlayHostPEPtr(ask* a, OdRxObjectPtr* pObject)
	{
		*(OdDbUnderlayHostPE**)a = null;

		vvi(a, *(OdDbUnderlayHostPE**)pObject);

		return a;
	}

	internal unsafe static OdDbUnderlayFile* GetUnderlayFile(asl* a)
	{
		return *(OdDbUnderlayFile**)a;
	}

	/// <summary>
	/// Only nulls the slot; unlike the other Init helpers it takes no source object.
	/// </summary>
	internal unsafe static asl* InitUnderlayFilePtr(asl* a)
	{
		*(OdDbUnderlayFile**)a = null;

		return a;
	}

	/// <summary>
	/// Zeroes the first 32-bit word of the holder and returns the holder.
	/// </summary>
	internal unsafe static aao* ClearPointerHolder(aao* a)
	{
		*(int*)a = 0;

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, pj.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, pj.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, er.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, er.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Runs adfi on the layer, then frees its storage only when bit 0 of flags is set, using the
	/// two-argument delete with a size of 4. For example, flags 1 destroys and frees, while flags 0
	/// destroys in place and leaves the memory to its owner. The pointer is returned in both cases.
	/// </summary>
	internal unsafe static void* DestroyUnderlayLayer(OdUnderlayLayer* a, uint flags)
	{
		adfi(a);

		if ((flags & 1u) != 0u)
		{
			delete(a, 4u);
		}

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, jt.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, jt.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Reads the first word as a pointer to 2D point data.
	/// </summary>
	internal unsafe static OdGePoint2d* GetPoint2dData(xu* a)
	{
		return *(OdGePoint2d**)a;
	}

	internal unsafe static OdDbUnderlayDefinition* GetUnderlayDefinition(asi* a)
	{
		return *(OdDbUnderlayDefinition**)a;
	}

	/// <summary>
	/// Takes an OdBaseObjectPtr rather than an OdRxObjectPtr, but still reinterprets its first word
	/// as the definition pointer and passes it to vvy after clearing the slot.
	/// </summary>
	internal unsafe static asi* InitUnderlayDefinitionPtr(asi* a, OdBaseObjectPtr* pObject)
	{
		*(OdDbUnderlayDefinition**)a = null;

		vvy(a, *(OdDbUnderlayDefinition**)pObject);

		return a;
	}

	internal unsafe static OdDbDgnReference* GetDgnReference(asc* a)
	{
		return *(OdDbDgnReference**)a;
	}

	internal unsafe static asc* InitDgnReferencePtr(asc* a, OdRxObjectPtr* pObject)
	{
		*(OdDbDgnReference**)a = null;

		vwa(a, *(OdDbDgnReference**)pObject);

		return a;
	}

	internal unsafe static OdDbDwfReference* GetDwfReference(asd* a)
	{
		return *(OdDbDwfReference**)a;
	}

	internal unsafe static asd* InitDwfReferencePtr(asd* a, OdRxObjectPtr* pObject)
	{
		*(OdDbDwfReference**)a = null;

		vwc(a, *(OdDbDwfReference**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, ph.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, ph.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, ne.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, ne.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbViewRepBlockReference* GetViewRepBlockReference(apm* a)
	{
		return *(OdDbViewRepBlockReference**)a;
	}

	internal unsafe static apm* InitViewRepBlockReferencePtr(apm* a, OdRxObjectPtr* pObject)
	{
		*(OdDbViewRepBlockReference**)a = null;

		vwi(a, *(OdDbViewRepBlockReference**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, nh.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, nh.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, pu.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, pu.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// The slot is cleared through an OdDbVpTableRecord pointer before vwk receives the source
	/// pointer.
	/// </summary>
	internal unsafe static awq* InitViewportTableRecordPtr(awq* a, OdRxObjectPtr* pObject)
	{
		*(OdDbVpTableRecord**)a = null;

		vwk(a, *(OdDbVpTableRecord**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, bt.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, bt.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, bc.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, bc.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbViewTableRecord* GetViewTableRecord(awo* a)
	{
		return *(OdDbViewTableRecord**)a;
	}

	internal unsafe static awo* InitViewTableRecordPtr(awo* a, OdRxObjectPtr* pObject)
	{
		*(OdDbViewTableRecord**)a = null;

		vwq(a, *(OdDbViewTableRecord**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, oi.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, oi.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Sets up an array holder. A growLength of 0 is replaced by 8, so InitArray(a, 10, 0) asks opy
	/// for 10 elements growing by 8, while any non-zero value such as 16 or -4 is passed through as
	/// given. The slot then receives opy's result plus 16. That points past a 16-byte header to the
	/// element data, the same header offset the dbn helpers subtract to reach their buffer.
	/// </summary>
	internal unsafe static abq* InitArray(abq* a, uint physicalLength, int growLength)
	{
		*(int*)a = 0;

		int num2 = ((growLength == 0) ? 8 : growLength);
		growLength = num2;

		*(int*)a = (int)((byte*)opy(physicalLength, growLength) + 16);

		return a;
	}

	internal unsafe static OdDbWipeout* GetWipeout(atx* a)
	{
		return *(OdDbWipeout**)a;
	}

	internal unsafe static atx* InitWipeoutPtr(atx* a, OdRxObjectPtr* pObject)
	{
		*(OdDbWipeout**)a = null;

		vww(a, *(OdDbWipeout**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, ef.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, ef.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbXline* GetXline(auf* a)
	{
		return *(OdDbXline**)a;
	}

	internal unsafe static auf* InitXlinePtr(auf* a, OdRxObjectPtr* pObject)
	{
		*(OdDbXline**)a = null;

		vxc(a, *(OdDbXline**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, fk.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, fk.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbXrecord* GetXrecord(ath* a)
	{
		return *(OdDbXrecord**)a;
	}

	internal unsafe static ath* InitXrecordPtr(ath* a, OdRxObjectPtr* pObject)
	{
		*(OdDbXrecord**)a = null;

		vxi(a, *(OdDbXrecord**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, cs.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, cs.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Reinterprets the xref graph as an OdDbGraph, passes it to accp and casts the result to an
	/// xref graph node.
	/// </summary>
	internal unsafe static OdDbXrefGraphNode* GetXrefGraphRoot(OdDbXrefGraph* a)
	{
		OdDbXrefGraph* _this = a;

		return (OdDbXrefGraphNode*)accp((OdDbGraph*)_this);
	}

	internal unsafe static void* @new(uint size, void* _Where, jz.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, jz.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// The node's database pointer is read from 4 bytes into the node.
	/// </summary>
	internal unsafe static OdDbDatabase* GetNodeDatabase(OdDbXrefGraphNode* a)
	{
		return *(OdDbDatabase**)((byte*)a + 4);
	}

	internal unsafe static void* @new(uint size, void* _Where, pr.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, pr.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// The layout of OdDbOsnapPointRef as this code uses it: osnap mode int at offset 4, main
	/// entity path at 8, intersect entity path at 24, near-osnap double at 40, and the last point
	/// ref pointer at 72. The raw int is returned as the enum, so values outside its named members
	/// pass through unchanged.
	/// </summary>
	internal unsafe static OdDb.OsnapMode GetOsnapMode(OdDbOsnapPointRef* a)
	{
		return (OdDb.OsnapMode)(*(int*)((byte*)a + 4));
	}

	internal unsafe static void SetOsnapMode(OdDbOsnapPointRef* a, OdDb.OsnapMode osnapMode)
	{
		*(int*)((byte*)a + 4) = (int)osnapMode;
	}

	/// <summary>
	/// Reads the 8-byte double at offset 40; SetNearOsnap writes the same field with no range
	/// check.
	/// </summary>
	internal unsafe static double GetNearOsnap(OdDbOsnapPointRef* a)
	{
		return *(double*)((byte*)a + 40);
	}

	internal unsafe static void SetNearOsnap(OdDbOsnapPointRef* a, double nearOsnap)
	{
		*(double*)((byte*)a + 40) = nearOsnap;
	}

	internal unsafe static OdDbDimAssoc* GetDimAssoc(dbh* a)
	{
		return *(OdDbDimAssoc**)a;
	}

	internal unsafe static dbh* InitDimAssocPtr(dbh* a, OdRxObjectPtr* pObject)
	{
		*(OdDbDimAssoc**)a = null;

		vya(a, *(OdDbDimAssoc**)pObject);

		return a;
	}

	/// <summary>
	/// GetOsnapPointRef, AccessOsnapPointRef, ReadOsnapPointRef and GetOsnapPointRefPointer all
	/// return the same stored pointer.
	/// </summary>
	internal unsafe static OdDbOsnapPointRef* GetOsnapPointRef(dbi* a)
	{
		return *(OdDbOsnapPointRef**)a;
	}

	internal unsafe static OdDbOsnapPointRef* AccessOsnapPointRef(dbi* a)
	{
		return *(OdDbOsnapPointRef**)a;
	}

	internal unsafe static void* @new(uint size, void* _Where, fs.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, fs.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Evaluates the managed PointRef found through the handle slot 4 bytes into the native object.
	/// It writes x, y and z as doubles at offsets 0, 8 and 16 of pnt_wcs. The result is always eOk;
	/// an exception from EvalPoint is not caught here and leaves pnt_wcs unwritten.
	/// </summary>
	internal unsafe static OdResult PointRefEvalPoint(OdDbMgdPointRef* a, OdGePoint3d* pnt_wcs)
	{
		OdDbMgdPointRef* _this = a;
		Point3d val = GetPointRef((dbm*)((byte*)_this + 4)).EvalPoint();

		*(double*)pnt_wcs = val.x;

		*(double*)((byte*)pnt_wcs + 8) = val.y;

		*(double*)((byte*)pnt_wcs + 16) = val.z;

		return OdResult.eOk;
	}

	/// <summary>
	/// Copies the managed entity paths into the native array ents. sdw receives the count first.
	/// Then, for each index, sfe and sfg are called and the data pointer is read again from ents
	/// before copying, with elements 12 bytes apart. For example, the third path (num 2) is written
	/// at num2 = 24 bytes past the data pointer.
	/// </summary>
	internal unsafe static OdResult PointRefGetEntities(OdDbMgdPointRef* a, abj* ents, [MarshalAs(UnmanagedType.U1)] bool getLastPtRef)
	{
		OdDbMgdPointRef* _this = a;
		FullSubentityPath[] entities = GetPointRef((dbm*)((byte*)_this + 4)).GetEntities(getLastPtRef);

		sdw(ents, (uint)entities.Length);

		int num = 0;

		int num2 = 0;

		// With an empty result the loop is skipped, so only sdw is called, with 0, and eOk is
		// returned.
		if (0 < entities.Length)
		{
			do
			{
				sfe(ents, (uint)num);
				sfg(ents);

				// The base is read after sfg on each pass, so any change sfg makes to the stored
				// data pointer is used for this element.
				IntPtr intPtr = new IntPtr(num2 + *(int*)ents);

				entities[num].CopyToUnmanagedObject(intPtr);

				num++;

				// num2 stays equal to num times 12, the byte offset of element num.
				num2 += 12;
			}
			while (num < entities.Length);
		}

		return OdResult.eOk;
	}

	internal unsafe static OdResult PointRefUpdateXrefSubentPath(OdDbMgdPointRef* a)
	{
		GetPointRef((dbm*)((byte*)a + 4)).UpdateXrefSubentPath();

		return OdResult.eOk;
	}

	/// <summary>
	/// Wraps the native id map in a managed IdMapping with a false second argument and forwards it
	/// to the managed PointRef; always returns eOk.
	/// </summary>
	internal unsafe static OdResult PointRefUpdateSubentPath(OdDbMgdPointRef* a, OdDbIdMapping* idMap)
	{
		OdDbMgdPointRef* _this = a;
		IntPtr intPtr = new IntPtr((void*)idMap);

		GetPointRef((dbm*)((byte*)_this + 4)).UpdateSubentPath(new IdMapping(intPtr, false));

		return OdResult.eOk;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PointRefIsGeomErased(OdDbMgdPointRef* a)
	{
		OdDbMgdPointRef* _this = a;

		return GetPointRef((dbm*)((byte*)_this + 4)).IsGeomErased();
	}

	/// <summary>
	/// Wraps both native id arrays as ObjectIdCollection objects and forwards them in the order
	/// ids1, ids2, with isMainObj. The order in which the wrappers are built does not affect the
	/// call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PointRefIsXrefObj(OdDbMgdPointRef* a, zm* ids1, zm* ids2, [MarshalAs(UnmanagedType.U1)] bool isMainObj)
	{
		IntPtr intPtr;
		IntPtr intPtr2 = new IntPtr((void*)ids2);
		intPtr = new IntPtr((void*)ids1);

		return GetPointRef((dbm*)((byte*)a + 4)).IsXrefObj(new ObjectIdCollection(intPtr, false), new ObjectIdCollection(intPtr2, false), isMainObj);
	}

	internal unsafe static void PointRefUpdateDueToMirror(OdDbMgdPointRef* a, [MarshalAs(UnmanagedType.U1)] bool inMirror)
	{
		GetPointRef((dbm*)((byte*)a + 4)).UpdateDueToMirror(inMirror);
	}

	internal unsafe static void PointRefDwgInFields(OdDbMgdPointRef* a, OdDbDwgFiler* filer)
	{
	}

	internal unsafe static void PointRefDwgOutFields(OdDbMgdPointRef* a, OdDbDwgFiler* filer)
	{
	}

	internal unsafe static void PointRefDxfOutFields(OdDbMgdPointRef* a, OdDbDxfFiler* filer)
	{
	}

	/// <summary>
	/// Returns result code 3 without reading the filer.
	/// </summary>
	internal unsafe static OdResult PointRefDxfInFields(OdDbMgdPointRef* a, OdDbDxfFiler* filer)
	{
		return (OdResult)3;
	}

	internal unsafe static OdDbMgdPointRef* GetMgdPointRef(dbk* a)
	{
		return *(OdDbMgdPointRef**)a;
	}

	/// <summary>
	/// Reads the reference count through xre from the counter 8 bytes into the object;
	/// ReleasePointRefReference passes the same counter to xrf.
	/// </summary>
	internal unsafe static int GetPointRefRefCount(dbl* a)
	{
		return xre((OdRefCounter*)((byte*)a + 8));
	}

	internal unsafe static void ReleasePointRefReference(dbl* a)
	{
		xrf((OdRefCounter*)((byte*)a + 8));
	}

	/// <summary>
	/// Same handle scheme as GetTransformOverrule, applied to PointRef: the 32-bit slot value is
	/// turned back into a GCHandle and its Target cast to PointRef. The PointRef* callbacks above
	/// reach this slot 4 bytes into OdDbMgdPointRef.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static PointRef GetPointRef(dbm* a)
	{
		dbm* intPtr = a;
		IntPtr intPtr2 = new IntPtr(*(int*)intPtr);
		GCHandle gcHandle = (GCHandle)intPtr2;

		return (PointRef)gcHandle.Target;
	}

	/// <summary>
	/// Retargets the existing handle to t; InitPointRefHandle must have run first.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static dbm* SetPointRef(dbm* a, PointRef t)
	{
		dbm* intPtr = a;
		IntPtr intPtr2 = new IntPtr(*(int*)intPtr);
		GCHandle gcHandle = (GCHandle)intPtr2;
		gcHandle.Target = t;

		return a;
	}

	internal unsafe static dbk* AttachMgdPointRef(dbk* a, OdDbMgdPointRef* pObject, OdRxObjMod attach)
	{
		*(OdDbMgdPointRef**)a = pObject;

		return a;
	}

	internal unsafe static void FreePointRefMemory(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Passes the object as an OdRxObject to xri.
	/// </summary>
	internal unsafe static void DestroyPointRefBase(OdDbPointRef* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void FreeOsnapPointRefMemory(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Frees the handle and then zeroes the slot, so a later GetPointRef sees zero rather than a
	/// freed handle value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreePointRefHandle(dbm* a)
	{
		dbm* intPtr = a;
		IntPtr intPtr2 = new IntPtr(*(int*)intPtr);
		GCHandle gcHandle = (GCHandle)intPtr2;
		gcHandle.Free();

		*(int*)a = 0;
	}

	/// <summary>
	/// Allocates a handle with a null target and stores its value; run this before SetPointRef,
	/// GetPointRef or FreePointRefHandle.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static dbm* InitPointRefHandle(dbm* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);

		*(int*)a = (int)intPtr;

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, mf.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, mf.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Both paths are embedded in the osnap point ref, so these return addresses inside it rather
	/// than reading a pointer. The addresses stay valid only as long as the point ref does.
	/// </summary>
	internal unsafe static OdDbXrefFullSubentPath* GetMainEntity(OdDbOsnapPointRef* a)
	{
		return (OdDbXrefFullSubentPath*)((byte*)a + 8);
	}

	internal unsafe static OdDbXrefFullSubentPath* GetIntersectEntity(OdDbOsnapPointRef* a)
	{
		return (OdDbXrefFullSubentPath*)((byte*)a + 24);
	}

	/// <summary>
	/// Unlike the two path getters, this one dereferences: the field at offset 72 holds a pointer.
	/// </summary>
	internal unsafe static OdDbOsnapPointRef* GetLastPointRef(OdDbOsnapPointRef* a)
	{
		return *(OdDbOsnapPointRef**)((byte*)a + 72);
	}

	internal unsafe static OdDbOsnapPointRef* ReadOsnapPointRef(dbi* a)
	{
		return *(OdDbOsnapPointRef**)a;
	}

	internal unsafe static OdDbOsnapPointRef* GetOsnapPointRefPointer(dbi* a)
	{
		return *(OdDbOsnapPointRef**)a;
	}

	/// <summary>
	/// Passes the pointer stored in pObject to wah. Unlike InitOsnapPointRefPtr, the slot is not
	/// cleared first, so wah sees its current value.
	/// </summary>
	internal unsafe static dbi* AssignOsnapPointRef(dbi* a, dbi* pObject)
	{
		wah(a, *(OdDbOsnapPointRef**)pObject);

		return a;
	}

	internal unsafe static dbi* InitOsnapPointRefPtr(dbi* a, OdRxObjectPtr* pObject)
	{
		*(OdDbOsnapPointRef**)a = null;

		wag(a, *(OdDbOsnapPointRef**)pObject);

		return a;
	}

	/// <summary>
	/// The slot holds a pointer to element data. The buffer header begins 16 bytes before it, and
	/// that header address is what wad receives.
	/// </summary>
	internal unsafe static void ReleaseHandleArray(dbn* a)
	{
		wad((dbn.Buffer*)(*(int*)a - 16));
	}

	/// <summary>
	/// Calls wam with the index, then computes the element address as the data pointer plus index
	/// times 8, since each handle occupies 8 bytes here. For example, index 3 yields data + 24.
	/// </summary>
	internal unsafe static OdDbHandle* GetHandleAt(dbn* a, uint index)
	{
		wam(a, index);

		return (OdDbHandle*)((byte*)(int*)(index << 3) + *(int*)a);
	}

	/// <summary>
	/// The buffer header itself is passed as the reference counter, so the counter is the header's
	/// first field.
	/// </summary>
	internal unsafe static void ReleaseHandleBuffer(dbn.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	/// <summary>
	/// The inverse of GetHandleArrayBuffer: element data starts 16 bytes after the header.
	/// </summary>
	internal unsafe static OdDbHandle* GetBufferData(dbn.Buffer* a)
	{
		return (OdDbHandle*)((byte*)a + 16);
	}

	internal unsafe static dbn.Buffer* GetHandleArrayBuffer(dbn* a)
	{
		return (dbn.Buffer*)(*(int*)a - 16);
	}

	/// <summary>
	/// True when the header's counter, read through xre, is above 1; a count of exactly 1 reports
	/// the array as not shared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsHandleArrayShared(dbn* a)
	{
		return (xre((OdRefCounter*)(*(int*)a - 16)) > 1) ? true : false;
	}

	internal unsafe static void DestroyHandles(OdDbHandle* objects, uint numObjects)
	{
	}

	/// <summary>
	/// Always returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool UseRealloc()
	{
		return false;
	}

	internal unsafe static void DestroyHandle(OdDbHandle* pObject)
	{
	}

	internal unsafe static OdDbHandle* AddressOfHandle(OdDbHandle* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(uint size, void* _Where, ad.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, ad.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// The handle array lies 12 bytes into the subentity path.
	/// </summary>
	internal unsafe static dbn* GetXrefHandles(OdDbXrefFullSubentPath* a)
	{
		return (dbn*)((byte*)a + 12);
	}

	/// <summary>
	/// Runs wbh on the path, then frees it through the two-argument delete with size 16 only when
	/// bit 0 of flags is set. The size 16 matches the spacing between the main and intersect paths
	/// in an osnap point ref. Returns the pointer in both cases.
	/// </summary>
	internal unsafe static void* DestroyXrefFullSubentPath(OdDbXrefFullSubentPath* a, uint flags)
	{
		wbh(a);

		if ((flags & 1u) != 0u)
		{
			delete(a, 16u);
		}

		return a;
	}

	/// <summary>
	/// Copies the data pointer from source into a, then passes the header 16 bytes before it to
	/// xrf.
	/// </summary>
	[SpecialName]
	internal unsafe static dbn* CopyHandleArray(dbn* a, dbn* source)
	{
		int num = *(int*)source;
		*(int*)a = num;

		xrf((OdRefCounter*)(num - 16));

		return a;
	}

	/// <summary>
	/// Like GetHandleAt, but calls wbj after wam and before reading the data pointer, so the
	/// address is computed from whatever pointer wbj leaves in the slot.
	/// </summary>
	internal unsafe static OdDbHandle* GetHandleAtForWrite(dbn* a, uint index)
	{
		wam(a, index);

		wbj(a);

		return (OdDbHandle*)((byte*)(int*)(index << 3) + *(int*)a);
	}

	internal unsafe static OdDbHandle* GetHandleArrayData(dbn* a)
	{
		return *(OdDbHandle**)a;
	}

	internal unsafe static void* @new(uint size, void* _Where, rp.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, rp.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, oe.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, oe.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, at.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, at.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbFilteredBlockIterator* GetFilteredBlockIterator(dbp* a)
	{
		return *(OdDbFilteredBlockIterator**)a;
	}

	internal unsafe static void* @new(uint size, void* _Where, lt.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, lt.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* @new(uint size, void* _Where, kd.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, kd.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbLayerIndex* GetLayerIndex(dbs* a)
	{
		return *(OdDbLayerIndex**)a;
	}

	internal unsafe static dbs* InitLayerIndexPtr(dbs* a, OdRxObjectPtr* pObject)
	{
		*(OdDbLayerIndex**)a = null;

		wbs(a, *(OdDbLayerIndex**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, ej.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, ej.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbSpatialFilter* GetSpatialFilter(axj* a)
	{
		return *(OdDbSpatialFilter**)a;
	}

	internal unsafe static axj* InitSpatialFilterPtr(axj* a, OdRxObjectPtr* pObject)
	{
		*(OdDbSpatialFilter**)a = null;

		wby(a, *(OdDbSpatialFilter**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, mc.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, mc.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbSpatialIndex* GetSpatialIndex(dbt* a)
	{
		return *(OdDbSpatialIndex**)a;
	}

	internal unsafe static dbt* InitSpatialIndexPtr(dbt* a, OdRxObjectPtr* pObject)
	{
		*(OdDbSpatialIndex**)a = null;

		wce(a, *(OdDbSpatialIndex**)pObject);

		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, pc.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, pc.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdDbEvalExpr* GetEvalExpr(awy* a)
	{
		return *(OdDbEvalExpr**)a;
	}

	internal unsafe static OdDbEvalExpr* AccessEvalExpr(awy* a)
	{
		return *(OdDbEvalExpr**)a;
	}

	internal unsafe static void* @new(uint size, void* _Where, ff.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, ff.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Tests the byte at offset 3 of the color value against 194; the uint* overload below performs
	/// the same check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsByColor(OdCmEntityColor* a)
	{
		return (*(byte*)((byte*)a + 3) == 194) ? true : false;
	}

	/// <summary>
	/// The OdCmEntityColor overloads reinterpret the color as its packed 32-bit value and delegate
	/// to the uint* versions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsByLayer(OdCmEntityColor* a)
	{
		return IsByLayer((uint*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsByBlock(OdCmEntityColor* a)
	{
		return IsByBlock((uint*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsForeground(OdCmEntityColor* a)
	{
		return IsForeground((uint*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNone(OdCmEntityColor* a)
	{
		return IsNone((uint*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsByColor(uint* pRGBM)
	{
		return (*((byte*)pRGBM + 3) == 194) ? true : false;
	}

	/// <summary>
	/// True when the byte at offset 3 is 192, or when it is 195 and the low 16 bits, read as a
	/// short, equal 256. For example, byte 195 with index 256 returns true, while byte 195 with
	/// index 7 returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsByLayer(uint* pRGBM)
	{
		byte b = *((byte*)pRGBM + 3);

		return (byte)((b != 192 && (b != 195 || (short)(*(int*)pRGBM) != 256)) ? 0 : 1) != 0;
	}

	/// <summary>
	/// Same shape as IsByLayer, with byte 193, or byte 195 with index 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsByBlock(uint* pRGBM)
	{
		byte b = *((byte*)pRGBM + 3);

		return (byte)((b != 193 && (b != 195 || (short)(*(int*)pRGBM) != 0)) ? 0 : 1) != 0;
	}

	/// <summary>
	/// True for byte 197, or byte 195 with index 7.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsForeground(uint* pRGBM)
	{
		byte b = *((byte*)pRGBM + 3);

		return (byte)((b != 197 && (b != 195 || (short)(*(int*)pRGBM) != 7)) ? 0 : 1) != 0;
	}

	/// <summary>
	/// True for byte 200, or byte 195 with index 257.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNone(uint* pRGBM)
	{
		byte b = *((byte*)pRGBM + 3);

		return (byte)((b != 200 && (b != 195 || (short)(*(int*)pRGBM) != 257)) ? 0 : 1) != 0;
	}

	/// <summary>
	/// Returns the low 16 bits of the packed value as a signed short, the same index the Is* checks
	/// compare.
	/// </summary>
	internal unsafe static short GetColorIndex(uint* pRGBM)
	{
		return (short)(*(int*)pRGBM);
	}

	/// <summary>
	/// Returns the low byte as the alpha only when the top byte of the value is 2; any other top
	/// byte yields 255. For example, 0x02000080 gives 128, while 0x01000080 gives 255.
	/// </summary>
	internal unsafe static byte GetAlpha(OdCmTransparency* a)
	{
		uint num = *(uint*)a;

		return (byte)(((num >> 24 == 2) ? 1 : 0) == 0 ? byte.MaxValue : ((byte)num));
	}

	/// <summary>
	/// Returns the raw byte at offset 3, without checking that it is a defined method. On a
	/// little-endian layout this is the same top byte that GetAlpha shifts down.
	/// </summary>
	internal unsafe static OdCmTransparency.transparencyMethod GetTransparencyMethod(OdCmTransparency* a)
	{
		return (OdCmTransparency.transparencyMethod)(*(byte*)((byte*)a + 3));
	}

	/// <summary>
	/// True exactly when that byte is 2, the same condition GetAlpha uses.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsByAlpha(OdCmTransparency* a)
	{
		return (*(byte*)((byte*)a + 3) == 2) ? true : false;
	}
}
