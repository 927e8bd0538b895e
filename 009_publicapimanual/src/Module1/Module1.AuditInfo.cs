/*
 * Provides raw-memory helpers that read and write pointer, int and double fields at fixed byte
 * offsets in native structures, and links native audit callbacks to a managed AuditInfo. Several
 * holders keep an object pointer in slot 0 and, at offset 4, a separately allocated 4-byte count:
 * qfp, qgd and qgp fill them and qfv and qgi empty them. Record arrays and buffers keep a header
 * 16 bytes before the data pointer, so element access, copy and teardown all step 16 bytes back to
 * reach that header. The audit bridge stores a GCHandle in an int slot, so qju must run before qjs
 * or qjr, and qjt ends its use.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Teigha.DatabaseServices;
using Teigha.Runtime;

internal partial class Module1
{
	/// <summary>
	/// Fills a two-slot holder: slot 0 gets pObject, and the offset-4 slot gets a new 4-byte count
	/// set to 1. A null pObject leaves the count slot at zero and allocates nothing, so qfv later
	/// treats the holder as empty.
	/// </summary>
	internal unsafe static boy* qfp(boy* a, OdGeSphere* pObject)
	{
		*(int*)((byte*)a + 4u) = 0;
		*(int*)a = (int)pObject;
		if (pObject != null)
		{
			// odrxAlloc(4) gives room for exactly one int, which is stored in the offset-4 slot
			// and then written through.
			uint* ptr = (uint*)odrxAlloc(4u);
			int num2 = (*(int*)((byte*)a + 4u) = (int)ptr);
			*(int*)num2 = 1;
		}
		return a;
	}

	/// <summary>
	/// Allocates nothing and returns _Where unchanged, so the object is built in memory the caller
	/// already owns. The tag parameter serves only to pick this overload, and the many overloads
	/// below behave the same way.
	/// </summary>
	internal unsafe static void* @new(uint __unnamed000, void* _Where, gg.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Reads the pointer stored 8 bytes into the native object.
	/// </summary>
	internal unsafe static OdGeSplineEnt2d* qfq(NativeObjectBase* mptr)
	{
		return (OdGeSplineEnt2d*)(*(int*)((byte*)mptr + 8u));
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ru.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, aj.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Returns the address of the holder embedded at offset 8 and does not read it, unlike qfs,
	/// which loads the pointer stored there.
	/// </summary>
	internal unsafe static bpa* qfr(bpb* a)
	{
		return (bpa*)((byte*)a + 8u);
	}

	internal unsafe static OdGeTorus* qfs(bpb* a)
	{
		return (OdGeTorus*)(*(int*)((byte*)a + 8u));
	}

	/// <summary>
	/// Empties a holder built by qgd. A zero count slot returns null and leaves slot 0 alone.
	/// Otherwise the count block is freed, both slots are zeroed, and the former object pointer is
	/// returned to the caller.
	/// </summary>
	internal unsafe static OdGeTorus* qfv(bpa* a)
	{
		uint ptr = (uint)(*(int*)((byte*)a + 4u));
		if (ptr == 0)
		{
			return null;
		}
		odrxFree((void*)ptr);
		*(int*)((byte*)a + 4u) = 0;
		OdGeTorus* result = (OdGeTorus*)(*(int*)a);
		*(int*)a = 0;
		return result;
	}

	internal unsafe static OdGeTorus* qfw(bpa* a)
	{
		return (OdGeTorus*)(*(int*)a);
	}

	/// <summary>
	/// Runs yuc on the object and then uses bit 1 of A_0 to decide whether to release its memory,
	/// with bit 4 choosing delete(a, 4u) over odrxFree. For example, A_0 = 1 calls odrxFree, A_0 =
	/// 5 calls delete, and A_0 = 0 or 4 releases nothing. After a release, the returned pointer
	/// must not be dereferenced.
	/// </summary>
	internal unsafe static void* qfy(OdGeTorus* a, uint A_0)
	{
		yuc((OdGeEntity3d*)a);
		if ((A_0 & 1u) != 0)
		{
			if ((A_0 & 4u) == 0)
			{
				odrxFree(a);
			}
			else
			{
				delete(a, 4u);
			}
		}
		return a;
	}

	/// <summary>
	/// Runs the same yuc teardown as qfy but never releases memory.
	/// </summary>
	internal unsafe static void qfz(OdGeTorus* a)
	{
		yuc((OdGeEntity3d*)a);
	}

	internal unsafe static OdGeSurface* qgb(NativeObjectBase* mptr)
	{
		return (OdGeSurface*)(*(int*)((byte*)mptr + 8u));
	}

	/// <summary>
	/// Uses the same fill pattern as qfp, here for the holder that qfv empties.
	/// </summary>
	internal unsafe static bpa* qgd(bpa* a, OdGeTorus* pObject)
	{
		*(int*)((byte*)a + 4u) = 0;
		*(int*)a = (int)pObject;
		if (pObject != null)
		{
			uint* ptr = (uint*)odrxAlloc(4u);
			int num2 = (*(int*)((byte*)a + 4u) = (int)ptr);
			*(int*)num2 = 1;
		}
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, lz.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, hd.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Applies the offset-8 address, load, empty, teardown and fill pattern of qfr through qgd to
	/// the bpc/bpd holders.
	/// </summary>
	internal unsafe static bpc* qge(bpd* a)
	{
		return (bpc*)((byte*)a + 8u);
	}

	internal unsafe static OdGeSurfSurfInt* qgf(bpd* a)
	{
		return (OdGeSurfSurfInt*)(*(int*)((byte*)a + 8u));
	}

	/// <summary>
	/// Empties the holder in the same way as qfv: with no count block it returns null, and
	/// otherwise it frees the count block, zeroes both slots and returns the old pointer.
	/// </summary>
	internal unsafe static OdGeSurfSurfInt* qgi(bpc* a)
	{
		uint ptr = (uint)(*(int*)((byte*)a + 4u));
		if (ptr == 0)
		{
			return null;
		}
		odrxFree((void*)ptr);
		*(int*)((byte*)a + 4u) = 0;
		OdGeSurfSurfInt* result = (OdGeSurfSurfInt*)(*(int*)a);
		*(int*)a = 0;
		return result;
	}

	internal unsafe static OdGeSurfSurfInt* qgj(bpc* a)
	{
		return (OdGeSurfSurfInt*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same flag rules as qfy: bit 1 releases memory, and bit 4 picks delete over
	/// odrxFree.
	/// </summary>
	internal unsafe static void* qgl(OdGeSurfSurfInt* a, uint A_0)
	{
		yuc((OdGeEntity3d*)a);
		if ((A_0 & 1u) != 0)
		{
			if ((A_0 & 4u) == 0)
			{
				odrxFree(a);
			}
			else
			{
				delete(a, 4u);
			}
		}
		return a;
	}

	internal unsafe static void qgm(OdGeSurfSurfInt* a)
	{
		yuc((OdGeEntity3d*)a);
	}

	internal unsafe static bpc* qgp(bpc* a, OdGeSurfSurfInt* pObject)
	{
		*(int*)((byte*)a + 4u) = 0;
		*(int*)a = (int)pObject;
		if (pObject != null)
		{
			uint* ptr = (uint*)odrxAlloc(4u);
			int num2 = (*(int*)((byte*)a + 4u) = (int)ptr);
			*(int*)num2 = 1;
		}
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ld.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Returns the first double stored in the tolerance object.
	/// </summary>
	internal unsafe static double qgq(OdGeTol* a)
	{
		return *(double*)a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, dv.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, gz.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, qq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Writes a scaled by scale into b, with b as the output and the return value. For example,
	/// (1,2) with scale 3 gives (3,6).
	/// </summary>
	internal unsafe static OdGeVector2d* qgs(OdGeVector2d* a, OdGeVector2d* b, double scale)
	{
		*(double*)b = *(double*)a * scale;
		*(double*)((byte*)b + 8u) = *(double*)((byte*)a + 8u) * scale;
		return b;
	}

	/// <summary>
	/// Here a is the destination and vector the source, the reverse of qgs: a = vector * scale.
	/// </summary>
	internal unsafe static OdGeVector2d* qgt(OdGeVector2d* a, double scale, OdGeVector2d* vector)
	{
		*(double*)a = *(double*)vector * scale;
		*(double*)((byte*)a + 8u) = *(double*)((byte*)vector + 8u) * scale;
		return a;
	}

	/// <summary>
	/// Divides each component by scale into b. For example, (4,6) / 2 gives (2,3). A scale of 0
	/// gives infinities or NaN under IEEE double rules.
	/// </summary>
	internal unsafe static OdGeVector2d* qgu(OdGeVector2d* a, OdGeVector2d* b, double scale)
	{
		*(double*)b = *(double*)a / scale;
		*(double*)((byte*)b + 8u) = *(double*)((byte*)a + 8u) / scale;
		return b;
	}

	/// <summary>
	/// Stores the component-wise sum of a and vect in b.
	/// </summary>
	internal unsafe static OdGeVector2d* qgv(OdGeVector2d* a, OdGeVector2d* b, OdGeVector2d* vect)
	{
		*(double*)b = *(double*)vect + *(double*)a;
		*(double*)((byte*)b + 8u) = *(double*)((byte*)vect + 8u) + *(double*)((byte*)a + 8u);
		return b;
	}

	/// <summary>
	/// Stores a minus vect in b. For example, (5,1) - (2,3) gives (3,-2).
	/// </summary>
	internal unsafe static OdGeVector2d* qgw(OdGeVector2d* a, OdGeVector2d* b, OdGeVector2d* vect)
	{
		*(double*)b = *(double*)a - *(double*)vect;
		*(double*)((byte*)b + 8u) = *(double*)((byte*)a + 8u) - *(double*)((byte*)vect + 8u);
		return b;
	}

	/// <summary>
	/// Writes the negation of a into b.
	/// </summary>
	internal unsafe static OdGeVector2d* qgw(OdGeVector2d* a, OdGeVector2d* b)
	{
		*(double*)b = -*(double*)a;
		*(double*)((byte*)b + 8u) = -*(double*)((byte*)a + 8u);
		return b;
	}

	/// <summary>
	/// Rotates a a quarter turn counterclockwise, (x,y) becoming (-y,x); for example, (1,0) becomes
	/// (0,1). a and b must be distinct, because the first store writes b's x before a's x is read.
	/// </summary>
	internal unsafe static OdGeVector2d* qgx(OdGeVector2d* a, OdGeVector2d* b)
	{
		*(double*)b = -*(double*)((byte*)a + 8u);
		*(double*)((byte*)b + 8u) = *(double*)a;
		return b;
	}

	/// <summary>
	/// Returns the squared length with no square root. For example, (3,4) gives 25.
	/// </summary>
	internal unsafe static double qgy(OdGeVector2d* a)
	{
		double num = *(double*)((byte*)a + 8u);
		double num2 = *(double*)a;
		return num2 * num2 + num * num;
	}

	/// <summary>
	/// Returns the 2D dot product. For example, (1,2)·(3,4) = 11.
	/// </summary>
	internal unsafe static double qgz(OdGeVector2d* a, OdGeVector2d* vect)
	{
		return *(double*)((byte*)vect + 8u) * *(double*)((byte*)a + 8u) + *(double*)vect * *(double*)a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ee.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ez.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// 3D version of qgs: each of the three doubles at offsets 0, 8 and 16 is scaled into b.
	/// </summary>
	internal unsafe static OdGeVector3d* qha(OdGeVector3d* a, OdGeVector3d* b, double scale)
	{
		*(double*)b = *(double*)a * scale;
		*(double*)((byte*)b + 8u) = *(double*)((byte*)a + 8u) * scale;
		*(double*)((byte*)b + 16u) = *(double*)((byte*)a + 16u) * scale;
		return b;
	}

	/// <summary>
	/// 3D division into b. A zero scale follows the same IEEE rules as qgu.
	/// </summary>
	internal unsafe static OdGeVector3d* qhb(OdGeVector3d* a, OdGeVector3d* b, double scale)
	{
		*(double*)b = *(double*)a / scale;
		*(double*)((byte*)b + 8u) = *(double*)((byte*)a + 8u) / scale;
		*(double*)((byte*)b + 16u) = *(double*)((byte*)a + 16u) / scale;
		return b;
	}

	/// <summary>
	/// Stores the 3D component-wise sum of a and vect in b.
	/// </summary>
	internal unsafe static OdGeVector3d* qhc(OdGeVector3d* a, OdGeVector3d* b, OdGeVector3d* vect)
	{
		*(double*)b = *(double*)vect + *(double*)a;
		*(double*)((byte*)b + 8u) = *(double*)((byte*)vect + 8u) + *(double*)((byte*)a + 8u);
		*(double*)((byte*)b + 16u) = *(double*)((byte*)vect + 16u) + *(double*)((byte*)a + 16u);
		return b;
	}

	/// <summary>
	/// Stores the 3D difference a - vect in b.
	/// </summary>
	internal unsafe static OdGeVector3d* qhd(OdGeVector3d* a, OdGeVector3d* b, OdGeVector3d* vect)
	{
		*(double*)b = *(double*)a - *(double*)vect;
		*(double*)((byte*)b + 8u) = *(double*)((byte*)a + 8u) - *(double*)((byte*)vect + 8u);
		*(double*)((byte*)b + 16u) = *(double*)((byte*)a + 16u) - *(double*)((byte*)vect + 16u);
		return b;
	}

	/// <summary>
	/// Returns the 3D dot product. For example, (1,2,3)·(4,5,6) = 32.
	/// </summary>
	internal unsafe static double qhe(OdGeVector3d* a, OdGeVector3d* vect)
	{
		return *(double*)((byte*)vect + 8u) * *(double*)((byte*)a + 8u) + *(double*)vect * *(double*)a + *(double*)((byte*)vect + 16u) * *(double*)((byte*)a + 16u);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, nm.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, fq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, fq.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Loads the pointer kept in the holder's single slot.
	/// </summary>
	internal unsafe static OdAbstractViewPE* qhh(axw* a)
	{
		return (OdAbstractViewPE*)(*(int*)a);
	}

	/// <summary>
	/// Stores pObject directly without calling any count routine. The OdRxObjMod argument only
	/// selects this overload.
	/// </summary>
	internal unsafe static axw* qhj(axw* a, OdAbstractViewPE* pObject, OdRxObjMod __unnamed001)
	{
		*(int*)a = (int)pObject;
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, go.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, go.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbAbstractViewportData* qhn(axv* a)
	{
		return (OdDbAbstractViewportData*)(*(int*)a);
	}

	internal unsafe static axv* qhp(axv* a, OdDbAbstractViewportData* pObject, OdRxObjMod __unnamed001)
	{
		*(int*)a = (int)pObject;
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, bf.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, bf.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, dl.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, dl.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Hands p straight to odrxFree.
	/// </summary>
	internal unsafe static void qht(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, qj.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, qj.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbAlignedDimension* qhv(avv* a)
	{
		return (OdDbAlignedDimension*)(*(int*)a);
	}

	/// <summary>
	/// Zeroes the slot first so that qhz never sees a leftover value in a, then passes it the
	/// object pointer held by pObject.
	/// </summary>
	internal unsafe static avv* qhx(avv* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		qhz(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, gn.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static OdDbAnnotationScale* qib(aau* a)
	{
		return (OdDbAnnotationScale*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same zero-then-assign pattern as qhx, handing the object to qif.
	/// </summary>
	internal unsafe static aau* qid(aau* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		qif(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, fu.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, fu.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbArc* qih(awc* a)
	{
		return (OdDbArc*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same zero-then-assign pattern, handing the object to qil.
	/// </summary>
	internal unsafe static awc* qij(awc* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		qil(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, mx.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, mx.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbArcDimension* qin(avu* a)
	{
		return (OdDbArcDimension*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same zero-then-assign pattern, handing the object to qir.
	/// </summary>
	internal unsafe static avu* qip(avu* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		qir(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, bq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, bq.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Loads slot 0 as an iterator pointer. adnt and qml return the same value.
	/// </summary>
	internal unsafe static OdDbObjectIterator* qis(afb* a)
	{
		return (OdDbObjectIterator*)(*(int*)a);
	}

	internal unsafe static OdDbObjectIterator* adnt(afb* a)
	{
		return (OdDbObjectIterator*)(*(int*)a);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ox.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ox.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbAttributeDefinition* qiw(aoh* a)
	{
		return (OdDbAttributeDefinition*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same zero-then-assign pattern, handing the object to qjc.
	/// </summary>
	internal unsafe static aoh* qiy(aoh* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		qjc(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}

	internal unsafe static OdDbMText* qiz(aam* a)
	{
		return (OdDbMText*)(*(int*)a);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, sj.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, sj.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbAttribute* qjf(auq* a)
	{
		return (OdDbAttribute*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same zero-then-assign pattern, handing the object to qjj.
	/// </summary>
	internal unsafe static auq* qjh(auq* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		qjj(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, nl.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, nl.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Turns each native string into a char pointer with kcr and copies it into a managed string,
	/// so PrintError never holds native buffers. It then calls PrintError on the AuditInfo reached
	/// through the handle slot at offset 8, passing name, value, validation and default in that
	/// order.
	/// </summary>
	internal unsafe static void qjk(UnmgdAuditInfo* a, OdString* strName, OdString* strValue, OdString* strValidation, OdString* strDefaultValue)
	{
		char* param = (char*)kcr(strDefaultValue);
		char* param2 = (char*)kcr(strValidation);
		char* param3 = (char*)kcr(strValue);
		char* param4 = (char*)kcr(strName);
		qjr((bpe*)((byte*)a + 8u)).PrintError(new string(param4), new string(param3), new string(param2), new string(param));
	}

	/// <summary>
	/// Wraps the native object in a managed DBObject through RXObject.Create and passes it with the
	/// copied strings to PrintError. The wrapper is disposed right after the call, so the managed
	/// handler must not keep it.
	/// </summary>
	internal unsafe static void qjk(UnmgdAuditInfo* a, OdRxObject* pObject, OdString* value, OdString* validation, OdString* defaultValue)
	{
		IntPtr intPtr = new IntPtr(pObject);
		DBObject val = RXObject.Create(intPtr, true) as DBObject;
		char* param = (char*)kcr(defaultValue);
		char* param2 = (char*)kcr(validation);
		char* param3 = (char*)kcr(value);
		qjr((bpe*)((byte*)a + 8u)).PrintError(val, new string(param3), new string(param2), new string(param));
		((IDisposable)val).Dispose();
	}

	internal unsafe static void qjp(OdDbAuditInfo* a)
	{
		abjb((OdAuditInfo*)a);
	}

	/// <summary>
	/// Turns the int in slot 0 back into a GCHandle and returns its target as an AuditInfo. A
	/// handle whose target is null yields null, while a zero slot makes the GCHandle conversion
	/// throw InvalidOperationException. qju must therefore have run first, and qjt must not have
	/// run yet.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static AuditInfo qjr(bpe* a)
	{
		IntPtr intPtr = new IntPtr((void*)(*(int*)a));
		GCHandle gCHandle = (GCHandle)intPtr;
		return (AuditInfo)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle without allocating a new one, so every holder of
	/// the same slot sees the new AuditInfo.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static bpe* qjs(bpe* a, AuditInfo t)
	{
		IntPtr intPtr = new IntPtr((void*)(*(int*)a));
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return a;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. A later qjr or qjs on this slot then throws instead of
	/// reaching a freed handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void qjt(bpe* a)
	{
		IntPtr intPtr = new IntPtr((void*)(*(int*)a));
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its address in slot 0, ready for
	/// qjs to set the AuditInfo.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static bpe* qju(bpe* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = (int)intPtr.ToPointer();
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, sc.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, sc.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, be.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, be.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Reads the first int of the error record as its error type.
	/// </summary>
	internal unsafe static OdDbBPTAuditError.BPTAuditErrorType qjv(OdDbBPTAuditError* a)
	{
		return (OdDbBPTAuditError.BPTAuditErrorType)(*(int*)a);
	}

	/// <summary>
	/// Reports the row at offset 4 and the column at offset 8 through the out pointers.
	/// </summary>
	internal unsafe static void qjw(OdDbBPTAuditError* a, int* row, int* col)
	{
		*row = *(int*)((byte*)a + 4u);
		*col = *(int*)((byte*)a + 8u);
	}

	/// <summary>
	/// Returns the int at offset 8, the same field that qjw reports as col.
	/// </summary>
	internal unsafe static int qjx(OdDbBPTAuditError* a)
	{
		return *(int*)((byte*)a + 8u);
	}

	/// <summary>
	/// Copies the four 4-byte fields of one 16-byte record. The field at offset 12 points into a
	/// counted buffer, so the counter 16 bytes before it is passed to xrf, and both records then
	/// point at the same data.
	/// </summary>
	[SpecialName]
	internal unsafe static OdDbBPTAuditError* qkb(OdDbBPTAuditError* a, OdDbBPTAuditError* A_0)
	{
		*(int*)a = *(int*)A_0;
		*(int*)((byte*)a + 4u) = *(int*)((byte*)A_0 + 4u);
		*(int*)((byte*)a + 8u) = *(int*)((byte*)A_0 + 8u);
		int num = (*(int*)((byte*)a + 12u) = *(int*)((byte*)A_0 + 12u));
		xrf((OdRefCounter*)(num - 16));
		return a;
	}

	/// <summary>
	/// Steps back 16 bytes from the data pointer to the buffer header and hands that header to qki.
	/// </summary>
	internal unsafe static void qkc(bpf* a)
	{
		qki((bpf.Buffer*)(*(int*)a - 16));
	}

	/// <summary>
	/// Calls qkm with the index and then qkn before reading *a, so the address reflects whatever
	/// those calls leave in a. Records are 16 bytes each, so index 3 gives the data pointer + 48.
	/// </summary>
	internal unsafe static OdDbBPTAuditError* qke(bpf* a, uint index)
	{
		qkm(a, index);
		qkn(a);
		return (OdDbBPTAuditError*)((int)(index * 16u) + *(int*)a);
	}

	/// <summary>
	/// Follows the same pattern with 4-byte ints: opj runs before *a is read, and index 3 gives the
	/// data pointer + 12.
	/// </summary>
	internal unsafe static int* qkg(abo* a, uint index)
	{
		qko(a, index);
		opj(a);
		return (int*)((int)(index * 4u) + *(int*)a);
	}

	internal unsafe static void qkh(bpf.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	/// <summary>
	/// Data starts 16 bytes past the header, the inverse of the step in qkl.
	/// </summary>
	internal unsafe static OdDbBPTAuditError* qkk(bpf.Buffer* a)
	{
		return (OdDbBPTAuditError*)((byte*)a + 16u);
	}

	internal unsafe static bpf.Buffer* qkl(bpf* a)
	{
		return (bpf.Buffer*)(*(int*)a - 16);
	}

	/// <summary>
	/// Returns true when the count that xre reports for the header is above 1. For example, 2 gives
	/// true and 1 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool qkp(bpf* a)
	{
		return xre((OdRefCounter*)(*(int*)a - 16)) > 1u;
	}

	/// <summary>
	/// Tears the records down from last to first with qjz(ptr, 0). With 3 records it visits byte
	/// offsets 32, 16 and then 0, and a count of zero does nothing.
	/// </summary>
	internal unsafe static void qkt(OdDbBPTAuditError* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			OdDbBPTAuditError* ptr = (OdDbBPTAuditError*)((int)(numObjects * 16u) + (int)objects);
			do
			{
				numObjects--;
				ptr = (OdDbBPTAuditError*)((byte*)ptr - 16);
				qjz(ptr, 0u);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Always returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool qkx()
	{
		return false;
	}

	internal unsafe static void qky(OdDbBPTAuditError* pObject)
	{
		qjz(pObject, 0u);
	}

	/// <summary>
	/// Keeps the fixed byte distance between the two arrays and walks the source front to back,
	/// applying adox to each matching pair. With 2 elements it handles source offsets 0 and 16.
	/// </summary>
	internal unsafe static void qkz(OdDbBPTAuditError* pDestination, OdDbBPTAuditError* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((byte*)pDestination - (byte*)pSource);
			do
			{
				numElements--;
				adox((OdDbBPTAuditError*)(num + (int)pSource), pSource);
				pSource = (OdDbBPTAuditError*)((byte*)pSource + 16);
			}
			while (numElements != 0);
		}
	}

	internal unsafe static void qlb(OdDbBPTAuditError* pElement, OdDbBPTAuditError* value)
	{
		adox(pElement, value);
	}

	/// <summary>
	/// Copies len records front to back through qkb. num2 starts at len - 1 and the loop runs while
	/// it stays non-negative, so exactly len copies happen; for example, len 2 visits num2 values 1
	/// and 0.
	/// </summary>
	internal unsafe static void qlc(bpf* a, OdDbBPTAuditError* dest, OdDbBPTAuditError* source, uint len)
	{
		OdDbBPTAuditError* ptr = source;
		uint num = len;
		if (len != 0)
		{
			num = (uint)((int)((byte*)dest - (byte*)source));
			int num2 = (int)(len - 1);
			do
			{
				qkb((OdDbBPTAuditError*)((int)ptr + num), ptr);
				ptr = (OdDbBPTAuditError*)((byte*)ptr + 16);
				num2--;
			}
			while (num2 >= 0);
		}
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal unsafe static OdDbBPTAuditError* qld(OdDbBPTAuditError* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Walks the arrays the same way as qkz but copies each record with qkb, so each copied
	/// record's shared buffer also goes through xrf.
	/// </summary>
	internal unsafe static void qle(OdDbBPTAuditError* pDestination, OdDbBPTAuditError* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((byte*)pDestination - (byte*)pSource);
			do
			{
				numElements--;
				qkb((OdDbBPTAuditError*)(num + (int)pSource), pSource);
				pSource = (OdDbBPTAuditError*)((byte*)pSource + 16);
			}
			while (numElements != 0);
		}
	}

	internal unsafe static void qlf(OdDbBPTAuditError* pElement, OdDbBPTAuditError* value)
	{
		qkb(pElement, value);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, mr.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, mr.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ab.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ab.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ql.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ql.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Zeroes the single slot and returns the holder.
	/// </summary>
	internal unsafe static vv* kdd(vv* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, lb.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, lb.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ps.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ps.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Passes the buffer header, 16 bytes before the data pointer, to qlp. Bit 1 of A_0 then also
	/// releases the holder itself through delete(a, 4u).
	/// </summary>
	internal unsafe static void* qlh(bph* a, uint A_0)
	{
		qlp((bph.Buffer*)(*(int*)a - 16));
		if ((A_0 & 1u) != 0)
		{
			delete(a, 4u);
		}
		return a;
	}

	/// <summary>
	/// Performs the header step of qlh without ever releasing the holder.
	/// </summary>
	internal unsafe static void qli(bph* a)
	{
		qlp((bph.Buffer*)(*(int*)a - 16));
	}

	internal unsafe static OdDbBlockTableRecord* qlk(axp* a)
	{
		return (OdDbBlockTableRecord*)(*(int*)a);
	}

	internal unsafe static OdDbBlockReference* qll(axk* a)
	{
		return (OdDbBlockReference*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same zero-then-assign pattern, handing the object to qlu.
	/// </summary>
	internal unsafe static axk* qln(axk* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		qlu(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}

	internal unsafe static void qlo(bph.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	/// <summary>
	/// Elements start 16 bytes past the header, mirroring qls.
	/// </summary>
	internal unsafe static bpi* qlr(bph.Buffer* a)
	{
		return (bpi*)((byte*)a + 16u);
	}

	internal unsafe static bph.Buffer* qls(bph* a)
	{
		return (bph.Buffer*)(*(int*)a - 16);
	}

	/// <summary>
	/// Visits 4-byte elements from last to first, calling qlw on each. With 2 elements it visits
	/// offsets 4 and then 0.
	/// </summary>
	internal unsafe static void qlv(bpi* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			bpi* ptr = (bpi*)((int)(numObjects * 4u) + (int)objects);
			do
			{
				numObjects--;
				ptr = (bpi*)((byte*)ptr - 4);
				qlw(ptr);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ea.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ea.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, rq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, rq.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbSortentsTable* qmb(ats* a)
	{
		return (OdDbSortentsTable*)(*(int*)a);
	}

	/// <summary>
	/// Passes the other holder's stored pointer to qmo along with a.
	/// </summary>
	internal unsafe static ats* qmc(ats* a, ats* pObject)
	{
		qmo(a, (OdDbSortentsTable*)(*(int*)pObject));
		return a;
	}

	internal unsafe static OdDbBlockEnd* qme(agh* a)
	{
		return (OdDbBlockEnd*)(*(int*)a);
	}

	internal unsafe static OdDbBlockBegin* qmf(agg* a)
	{
		return (OdDbBlockBegin*)(*(int*)a);
	}

	internal unsafe static OdDbBlockTableRecord* qmh(axp* a)
	{
		return (OdDbBlockTableRecord*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same zero-then-assign pattern, handing the object to mmz.
	/// </summary>
	internal unsafe static axp* lxh(axp* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		mmz(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}

	/// <summary>
	/// Copies the single data pointer and passes the header 16 bytes before it to xrf, the
	/// one-field form of qkb.
	/// </summary>
	[SpecialName]
	internal unsafe static zm* nmf(zm* a, zm* source)
	{
		int num = (*(int*)a = *(int*)source);
		xrf((OdRefCounter*)(num - 16));
		return a;
	}

	internal unsafe static OdDbObjectIterator* qml(afb* a)
	{
		return (OdDbObjectIterator*)(*(int*)a);
	}

	internal unsafe static OdDbSortentsTable* qmm(ats* a)
	{
		return (OdDbSortentsTable*)(*(int*)a);
	}

	internal unsafe static byte* qmx(aay* a)
	{
		return adpa(a);
	}

	/// <summary>
	/// Stores the flag in the first byte and zeroes the int at offset 4.
	/// </summary>
	internal unsafe static aay.reallocator* qna(aay.reallocator* a, [MarshalAs(UnmanagedType.U1)] bool may_use_realloc)
	{
		*(bool*)a = may_use_realloc;
		*(int*)((byte*)a + 4u) = 0;
		return a;
	}

	/// <summary>
	/// memmove copies numElements bytes and allows the two ranges to overlap.
	/// </summary>
	internal unsafe static void qnc(byte* pDestination, byte* pSource, uint numElements)
	{
		memmove(pDestination, pSource, numElements);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, cz.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, no.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, no.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, qo.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Calls mmm with the index before reading *a. Points are 16 bytes each, so index 2 gives the
	/// data pointer + 32.
	/// </summary>
	internal unsafe static OdGePoint2d* adni(xu* a, uint index)
	{
		mmm(a, index);
		return (OdGePoint2d*)((int)(index * 16u) + *(int*)a);
	}

	/// <summary>
	/// Calls pjz with the index before reading *a. Doubles are 8 bytes each, so index 2 gives the
	/// data pointer + 16.
	/// </summary>
	internal unsafe static double* adop(yg* a, uint index)
	{
		pjz(a, index);
		return (double*)((int)(index * 8u) + *(int*)a);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, gr.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, gr.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, mv.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, mv.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ai.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ai.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ri.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ri.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ly.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ly.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, da.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, da.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Sets all four range bounds to -1.
	/// </summary>
	internal unsafe static OdCellRange* qnf(OdCellRange* a)
	{
		*(int*)a = -1;
		*(int*)((byte*)a + 4u) = -1;
		*(int*)((byte*)a + 8u) = -1;
		*(int*)((byte*)a + 12u) = -1;
		return a;
	}

	/// <summary>
	/// Copies the managed range into offsets 0, 4, 8 and 12 in the order top row, left column,
	/// bottom row, right column.
	/// </summary>
	internal unsafe static ToOdCellRange* qng(ToOdCellRange* a, CellRange managed)
	{
		*(int*)a = managed.mnTopRow;
		*(int*)((byte*)a + 4u) = managed.mnLeftColumn;
		*(int*)((byte*)a + 8u) = managed.mnBottomRow;
		*(int*)((byte*)a + 12u) = managed.mnRightColumn;
		return a;
	}

	/// <summary>
	/// Has an empty body and does nothing.
	/// </summary>
	internal unsafe static void qnh(ToOdCellRange* a)
	{
	}

	/// <summary>
	/// Returns the result of ohe on the same pointer.
	/// </summary>
	internal unsafe static uint* qni(acm* a)
	{
		return ohe(a);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, gh.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, gh.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static OdDbCircle* qnk(ayb* a)
	{
		return (OdDbCircle*)(*(int*)a);
	}

	/// <summary>
	/// Uses the same zero-then-assign pattern, handing the object to qno.
	/// </summary>
	internal unsafe static ayb* qnm(ayb* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		qno(a, (OdRxObject*)(*(int*)pObject));
		return a;
	}
}
