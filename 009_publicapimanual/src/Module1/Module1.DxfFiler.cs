/*
 * Connects a native DXF filer object to a managed DxfFiler. Each native entry point gets an
 * OdMgDxfFiler pointer, reads the GCHandle stored four bytes into that object through rxu, and
 * forwards the call to the matching DxfFiler member. Along the way it casts integer group codes to
 * DxfCode and rebuilds native points, vectors, scales, strings and byte buffers as managed values.
 * The handle slot is set up by ryj (allocate with a null target), filled by rxv, read by rxu, and
 * released by ryi (free and zero). The remaining helpers handle native smart-pointer slots,
 * reference-counted arrays whose element data begins 16 bytes past a buffer header, placement
 * new/delete stubs, and a flag word and pointer inside OdDbDimData.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Teigha.DatabaseServices;
using Teigha.Geometry;

internal partial class Module1
{
	/// <summary>
	/// Every filer entry point below finds its managed object the same way: the GCHandle value sits
	/// four bytes into the native object, and rxu turns it back into the DxfFiler. Here the managed
	/// FilerType is cast into the native enum by its underlying integer value, so both enums must
	/// share numbering.
	/// </summary>
	internal unsafe static OdDbFiler.FilerType rvj(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		OdDbFiler.FilerType result = (OdDbFiler.FilerType)dxfFiler.FilerType;
		return result;
	}
	/// <summary>
	/// The native seek type goes across as its integer value, so the managed side must read the
	/// same numbers for begin, current and end.
	/// </summary>
	internal unsafe static void rvk(OdMgDxfFiler* a, int offset, OdDb.FilerSeekType seekType)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		dxfFiler.Seek(offset, (int)seekType);
	}
	/// <summary>
	/// The managed Position is widened to ulong by a plain cast, with no range check.
	/// </summary>
	internal unsafe static ulong rvl(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		ulong result = (ulong)dxfFiler.Position;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool rvm(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadBoolean();
	}
	/// <summary>
	/// The byte read from the stream is reinterpreted as signed, so a stored 200 comes back as -56.
	/// </summary>
	internal unsafe static sbyte rvp(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		sbyte result = (sbyte)dxfFiler.ReadByte();
		return result;
	}
	internal unsafe static byte rvq(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadByte();
	}
	internal unsafe static ushort rvr(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadUInt16();
	}
	internal unsafe static short rvs(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadInt16();
	}
	internal unsafe static uint rvt(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadUInt32();
	}
	internal unsafe static int rvu(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadInt32();
	}
	internal unsafe static ulong rvv(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadUInt64();
	}
	internal unsafe static long rvw(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadInt64();
	}
	internal unsafe static double rvx(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadDouble();
	}
	internal unsafe static double rvy(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.ReadAngle();
	}
	/// <summary>
	/// The 64-bit handle value is written straight into the first eight bytes of the caller's
	/// buffer b. The same pointer is returned, so the caller can use the result in place.
	/// </summary>
	internal unsafe static OdDbHandle* rvz(OdMgDxfFiler* a, OdDbHandle* b)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		Handle handle = dxfFiler.ReadHandle();
		*(long*)b = handle.m_Value;
		return b;
	}
	internal unsafe static void rwg(OdMgDxfFiler* a, int groupCode, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteBoolean(groupCode2, value);
	}
	/// <summary>
	/// kcr yields a pointer to the native string's characters. new string(char*) copies up to the
	/// first null character, so any text after an embedded null is dropped.
	/// </summary>
	internal unsafe static void rwh(OdMgDxfFiler* a, int groupCode, OdString* value)
	{
		char* ptr = (char*)kcr(value);
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		string value2 = new string(ptr);
		dxfFiler.WriteString(groupCode2, value2);
	}
	/// <summary>
	/// The native bytes are copied one by one into a managed array, because WriteBytes takes a
	/// byte[] and not a pointer.
	/// </summary>
	internal unsafe static void rwi(OdMgDxfFiler* a, int groupCode, byte* buffer, uint numBytes)
	{
		byte[] array = new byte[(long)(int)numBytes];
		uint num = 0u;
		uint num2 = numBytes;
		// With numBytes of 0 the loop is skipped and WriteBytes receives a zero-length array. The
		// do-while form relies on this guard, since it would otherwise run once.
		if (numBytes != 0)
		{
			do
			{
				array[num] = *(num + buffer);
				num2--;
				num++;
			}
			while (num2 != 0);
		}
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteBytes(groupCode2, array);
	}
	/// <summary>
	/// The signed value is reinterpreted as an unsigned byte before writing, so -1 is written as
	/// 255.
	/// </summary>
	internal unsafe static void rwj(OdMgDxfFiler* a, int groupCode, sbyte value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteByte(groupCode2, (byte)value);
	}
	internal unsafe static void rwk(OdMgDxfFiler* a, int groupCode, byte value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteByte(groupCode2, value);
	}
	internal unsafe static void rwl(OdMgDxfFiler* a, int groupCode, short value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteInt16(groupCode2, value);
	}
	internal unsafe static void rwm(OdMgDxfFiler* a, int groupCode, ushort value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteUInt16(groupCode2, value);
	}
	internal unsafe static void rwn(OdMgDxfFiler* a, int groupCode, int value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteInt32(groupCode2, value);
	}
	internal unsafe static void rwo(OdMgDxfFiler* a, int groupCode, uint value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteUInt32(groupCode2, value);
	}
	internal unsafe static void rwp(OdMgDxfFiler* a, int groupCode, long value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteInt64(groupCode2, value);
	}
	internal unsafe static void rwq(OdMgDxfFiler* a, int groupCode, ulong value)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteUInt64(groupCode2, value);
	}
	internal unsafe static void rwr(OdMgDxfFiler* a, int groupCode, double value, int precision)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteDouble(groupCode2, value, precision);
	}
	/// <summary>
	/// The native 2D point is read as two consecutive doubles, X at offset 0 and Y at offset 8.
	/// </summary>
	internal unsafe static void rws(OdMgDxfFiler* a, int groupCode, OdGePoint2d* value, int precision)
	{
		Point2d value2 = new Point2d(*(double*)value, *(double*)((byte*)value + 8));
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WritePoint2d(groupCode2, value2, precision);
	}
	internal unsafe static void rwt(OdMgDxfFiler* a, int groupCode, OdGePoint3d* value, int precision)
	{
		// Point3d and Vector3d (below) have constructors that take the native pointer directly, so
		// no field-by-field copy is needed here.
		Point3d value2 = new Point3d(value);
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WritePoint3d(groupCode2, value2, precision);
	}
	internal unsafe static void rwu(OdMgDxfFiler* a, int groupCode, OdGeVector2d* value, int precision)
	{
		Vector2d value2 = new Vector2d(*(double*)value, *(double*)((byte*)value + 8));
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteVector2d(groupCode2, value2, precision);
	}
	internal unsafe static void rwv(OdMgDxfFiler* a, int groupCode, OdGeVector3d* value, int precision)
	{
		Vector3d value2 = new Vector3d(value);
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteVector3d(groupCode2, value2, precision);
	}
	/// <summary>
	/// The native scale is read as three consecutive doubles at offsets 0, 8 and 16, taken as the
	/// X, Y and Z factors in that order.
	/// </summary>
	internal unsafe static void rww(OdMgDxfFiler* a, int groupCode, OdGeScale3d* value, int precision)
	{
		Scale3d value2 = new Scale3d(*(double*)value, *(double*)((byte*)value + 8), *(double*)((byte*)value + 16));
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteScale3d(groupCode2, value2, precision);
	}
	/// <summary>
	/// The managed FilerStatus is cast into OdResult by integer value. rwy clears it again through
	/// ResetFilerStatus.
	/// </summary>
	internal unsafe static OdResult rwx(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return (OdResult)dxfFiler.FilerStatus;
	}
	internal unsafe static void rwy(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		dxfFiler.ResetFilerStatus();
	}
	/// <summary>
	/// Only the major version of the managed FullDwgVersion is converted; it is cast to the native
	/// enum by value.
	/// </summary>
	internal unsafe static OdDb.DwgVersion rwz(OdMgDxfFiler* a, OdDb.MaintReleaseVer* pMaintReleaseVer)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		FullDwgVersion dwgVersion = dxfFiler.DwgVersion;
		return (OdDb.DwgVersion)dwgVersion.MajorVersion;
	}
	/// <summary>
	/// A filer with no database gives a null native pointer. Otherwise the database's
	/// UnmanagedObject address is handed back.
	/// </summary>
	internal unsafe static OdDbDatabase* rxa(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		Database database = dxfFiler.Database;
		if (null != database)
		{
			return (OdDbDatabase*)(void*)(IntPtr)database.UnmanagedObject;
		}
		return null;
	}
	internal unsafe static void rxd(OdMgDxfFiler* a, int groupCode, double value, int precision)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		dxfFiler.WriteAngle(groupCode2, value, precision);
	}
	internal unsafe static void rxe(OdMgDxfFiler* a, int groupCode, OdString* value)
	{
		// Uses the same null-terminated string conversion as rwh, but the text is passed to
		// WriteName instead of WriteString.
		char* ptr = (char*)kcr(value);
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		DxfCode groupCode2 = (DxfCode)groupCode;
		string value2 = new string(ptr);
		dxfFiler.WriteName(groupCode2, value2);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool rxf(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.AtEndOfFile;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool rxg(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.AtExtendedData;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool rxh(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.AtEndOfObject;
	}
	internal unsafe static int rxi(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		return dxfFiler.Precision;
	}
	/// <summary>
	/// The requested number of decimal digits is stored on the managed filer. rxi reads it back,
	/// and the write calls that take their own precision argument pass it on unchanged.
	/// </summary>
	internal unsafe static void rxj(OdMgDxfFiler* a, int decimalDigits)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		dxfFiler.Precision = decimalDigits;
	}
	internal unsafe static void rxk(OdMgDxfFiler* a, OdResBuf* pRb)
	{
		// A null result buffer writes nothing. Otherwise the native chain is wrapped in a
		// ResultBuffer, created with the flag true, and written in one call.
		if (pRb != null)
		{
			ResultBuffer resultBuffer = new ResultBuffer((IntPtr)(void*)pRb, true);
			DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
			dxfFiler.WriteResultBuffer(resultBuffer);
		}
	}
	internal unsafe static void rxl(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		dxfFiler.WriteXDataStart();
	}
	internal unsafe static void rxn(OdMgDxfFiler* a)
	{
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		dxfFiler.PushBackItem();
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool rxo(OdMgDxfFiler* a, OdString* subClassName)
	{
		// The native subclass name is converted with the same null-terminated rule before the
		// managed filer checks whether the current data belongs to that subclass.
		char* ptr = (char*)kcr(subClassName);
		DxfFiler dxfFiler = rxu((cbm*)((byte*)a + 4));
		string className = new string(ptr);
		return dxfFiler.AtSubclassData(className);
	}
	/// <summary>
	/// Reads back the object pointer that rxy stored in the first 32-bit word of the smart-pointer
	/// slot.
	/// </summary>
	internal unsafe static OdMgDxfFiler* rxp(cbk* a)
	{
		return (OdMgDxfFiler*)*(int*)a;
	}
	/// <summary>
	/// The reference counter lives eight bytes into the native object. rxr passes it to xre, and
	/// rxt passes it to xrf.
	/// </summary>
	internal unsafe static int rxr(cbl* a)
	{
		return xre((OdRefCounter*)((byte*)a + 8));
	}
	internal unsafe static void rxt(cbl* a)
	{
		xrf((OdRefCounter*)((byte*)a + 8));
	}
	/// <summary>
	/// Treats the 32-bit word at a as a GCHandle value and returns its target cast to DxfFiler.
	/// After ryj but before rxv the target is null, so this returns null. After ryi has zeroed the
	/// slot, converting the zero value back to a GCHandle throws InvalidOperationException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DxfFiler rxu(cbm* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		return (DxfFiler)gCHandle.Target;
	}
	/// <summary>
	/// Replaces the target of the existing handle instead of allocating a new one, so the slot's
	/// value stays the same and native copies of it remain valid.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cbm* rxv(cbm* a, DxfFiler t)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return a;
	}
	internal unsafe static cbk* rxy(cbk* a, OdMgDxfFiler* pObject, OdRxObjMod param2)
	{
		*(int*)a = (int)pObject;
		return a;
	}
	internal unsafe static void rxz(void* p)
	{
		odrxFree(p);
	}
	internal unsafe static void ryh(void* p)
	{
		odrxFree(p);
	}
	/// <summary>
	/// Frees the handle so the DxfFiler is no longer kept alive through it. It then zeroes the
	/// slot, which makes any later rxu or rxv call on this slot fail.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ryi(cbm* a)
	{
		IntPtr value = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)a = 0;
	}
	/// <summary>
	/// Allocates a handle with a null target and stores its value in the slot. rxv must run before
	/// rxu returns a usable filer.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static cbm* ryj(cbm* a)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = (int)value.ToPointer();
		return a;
	}
	/// <summary>
	/// Placement new returns the caller's storage unchanged and allocates nothing; the matching
	/// delete overloads do nothing.
	/// </summary>
	internal unsafe static void* @new(uint param0, void* _Where, df.__clr_placement_new_t param2)
	{
		return _Where;
	}
	/// <summary>
	/// The slot holds a pointer to element data. The buffer header starts 16 bytes before it, and
	/// that header address is what ryw receives.
	/// </summary>
	internal unsafe static void rym(cbo* a)
	{
		ryw((cbo.Buffer*)(*(int*)a - 16));
	}
	/// <summary>
	/// rza and rzb run on the array first, then the element address is computed from the data
	/// pointer. Elements are four bytes wide, so index 3 is 12 bytes past the data start.
	/// </summary>
	internal unsafe static vv* ryo(cbo* a, uint index)
	{
		rza(a, index);
		rzb(a);
		return (vv*)((index << 2) + *(int*)a);
	}
	internal unsafe static OdDbDynBlockReferenceProperty* ryq(bpi* a)
	{
		return (OdDbDynBlockReferenceProperty*)*(int*)a;
	}
	internal unsafe static OdDbDynBlockReferenceProperty* ryr(bpi* a)
	{
		return (OdDbDynBlockReferenceProperty*)*(int*)a;
	}
	internal unsafe static bpi* rys(bph* a, uint index)
	{
		rzc(a, index);
		rzd(a);
		return (bpi*)((index << 2) + *(int*)a);
	}
	internal unsafe static OdResBuf* ryt(vv* a)
	{
		return (OdResBuf*)*(int*)a;
	}
	internal unsafe static OdResBuf* ryu(vv* a)
	{
		return (OdResBuf*)*(int*)a;
	}
	internal unsafe static void ryv(cbo.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}
	/// <summary>
	/// ryy and ryz are inverses: data starts 16 bytes after the header, and the header is found 16
	/// bytes before the data pointer.
	/// </summary>
	internal unsafe static vv* ryy(cbo.Buffer* a)
	{
		return (vv*)((byte*)a + 16);
	}
	internal unsafe static cbo.Buffer* ryz(cbo* a)
	{
		return (cbo.Buffer*)(*(int*)a - 16);
	}
	/// <summary>
	/// Returns true when xre, applied to the header's counter, yields a value above 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool rze(cbo* a)
	{
		return xre((OdRefCounter*)(*(int*)a - 16)) > 1;
	}
	/// <summary>
	/// Calls rzs on each four-byte element from the last to the first. For three elements it visits
	/// offsets 8, 4 and 0; with zero elements nothing runs.
	/// </summary>
	internal unsafe static void rzi(vv* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			vv* ptr = (vv*)((numObjects << 2) + (uint)objects);
			do
			{
				numObjects--;
				ptr = (vv*)((byte*)ptr - 4);
				rzs(ptr);
			}
			while (numObjects != 0);
		}
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool rzj(bph* a)
	{
		return xre((OdRefCounter*)(*(int*)a - 16)) > 1;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool rzr()
	{
		return false;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool rzw()
	{
		return false;
	}
	internal unsafe static OdDbDynBlockReferenceProperty* sad(bpi* a)
	{
		return (OdDbDynBlockReferenceProperty*)*(int*)a;
	}
	internal unsafe static vv* sah(vv* _Arg)
	{
		return _Arg;
	}
	internal unsafe static bpi* sai(bpi* _Arg)
	{
		return _Arg;
	}
	internal unsafe static void* @new(uint param0, void* _Where, gt.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void* @new(uint param0, void* _Where, sg.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void delete(void* A_0, void* A_1, sg.__clr_placement_new_t A_2)
	{
	}
	/// <summary>
	/// The OdDbDimData pointer is reinterpreted as an avy slot, so the first word of the dimension
	/// data is the slot that sci receives.
	/// </summary>
	internal unsafe static void saq(OdDbDimData* a, OdDbDimension* pDim)
	{
		sci((avy*)a, pDim);
	}
	/// <summary>
	/// Returns the whole flag word at offset 8. The single-bit accessors below read and change that
	/// same word.
	/// </summary>
	internal unsafe static uint sas(OdDbDimData* a)
	{
		return (uint)(*(int*)((byte*)a + 8));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool sat(OdDbDimData* a)
	{
		// Tests the bit with value 4. For a flag word of 5 this returns true, sav (bit value 1)
		// also returns true, and sax (bit value 2) returns false.
		return (uint)(*(int*)((byte*)a + 8) >> 2 & 1) != 0;
	}
	/// <summary>
	/// Sets or clears only the bit with value 4; AND with -5 keeps every other bit. A word of 5
	/// becomes 1 when this is called with false.
	/// </summary>
	internal unsafe static void sau(OdDbDimData* a, [MarshalAs(UnmanagedType.U1)] bool focal)
	{
		if (focal)
		{
			*(int*)((byte*)a + 8) |= 4;
		}
		else
		{
			*(int*)((byte*)a + 8) &= -5;
		}
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool sav(OdDbDimData* a)
	{
		return (uint)(*(int*)((byte*)a + 8) & 1) != 0;
	}
	/// <summary>
	/// Sets or clears the bit with value 1, which sav reads; AND with -2 clears just that bit.
	/// </summary>
	internal unsafe static void saw(OdDbDimData* a, [MarshalAs(UnmanagedType.U1)] bool editable)
	{
		if (editable)
		{
			*(int*)((byte*)a + 8) |= 1;
		}
		else
		{
			*(int*)((byte*)a + 8) &= -2;
		}
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool sax(OdDbDimData* a)
	{
		return (uint)(*(int*)((byte*)a + 8) >> 1 & 1) != 0;
	}
	/// <summary>
	/// Sets or clears the bit with value 2, which sax reads; AND with -3 clears just that bit.
	/// </summary>
	internal unsafe static void say(OdDbDimData* a, [MarshalAs(UnmanagedType.U1)] bool invisible)
	{
		if (invisible)
		{
			*(int*)((byte*)a + 8) |= 2;
		}
		else
		{
			*(int*)((byte*)a + 8) &= -3;
		}
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool saz(OdDbDimData* a)
	{
		return (uint)(*(int*)((byte*)a + 8) >> 3 & 1) != 0;
	}
	/// <summary>
	/// Sets or clears the bit with value 8, which saz reads; AND with -9 clears just that bit.
	/// </summary>
	internal unsafe static void sba(OdDbDimData* a, [MarshalAs(UnmanagedType.U1)] bool hide)
	{
		if (hide)
		{
			*(int*)((byte*)a + 8) |= 8;
		}
		else
		{
			*(int*)((byte*)a + 8) &= -9;
		}
	}
	/// <summary>
	/// The pointer stored at offset 12 is returned as an untyped pointer; sbc stores a new one
	/// there without touching the flag word.
	/// </summary>
	internal unsafe static void* sbb(OdDbDimData* a)
	{
		return (void*)*(int*)((byte*)a + 12);
	}
	internal unsafe static void sbc(OdDbDimData* a, void* appData)
	{
		*(int*)((byte*)a + 12) = (int)appData;
	}
	/// <summary>
	/// Calls scd and sce on the array, then returns the address of a four-byte element slot, index
	/// 2 lying 8 bytes past the data start.
	/// </summary>
	internal unsafe static OdDbDimData** sbm(abk* a, uint index)
	{
		scd(a, index);
		sce(a);
		return (OdDbDimData**)((index << 2) + *(int*)a);
	}
	internal unsafe static OdDbDimension* sbp(avy* a)
	{
		return (OdDbDimension*)*(int*)a;
	}
	internal unsafe static OdDbDimension* sbq(avy* a)
	{
		return (OdDbDimension*)*(int*)a;
	}
	internal unsafe static avy* sbr(avy* a, OdDbDimension* pObject)
	{
		sci(a, pObject);
		return a;
	}
	internal unsafe static avy* sbt(avy* a)
	{
		*(int*)a = 0;
		return a;
	}
	internal unsafe static void sbu(abk.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}
	internal unsafe static OdDbDimData** sbx(abk.Buffer* a)
	{
		return (OdDbDimData**)((byte*)a + 16);
	}
	internal unsafe static abk.Buffer* sby(abk* a)
	{
		return (abk.Buffer*)(*(int*)a - 16);
	}
	internal unsafe static void scf(OdDbDimData** objects, uint numObjects)
	{
	}
	/// <summary>
	/// memmove is used, so the source and destination ranges may overlap; the byte count is four
	/// per element.
	/// </summary>
	internal unsafe static void scg(OdDbDimData** pDestination, OdDbDimData** pSource, uint numElements)
	{
		memmove(pDestination, pSource, numElements << 2);
	}
	internal unsafe static OdDbDimension* adpp(avy* a)
	{
		return (OdDbDimension*)*(int*)a;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool scl(abk* a)
	{
		return xre((OdRefCounter*)(*(int*)a - 16)) > 1;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sct()
	{
		return true;
	}
	/// <summary>
	/// Copies exactly one four-byte element from value into pElement.
	/// </summary>
	internal unsafe static void scv(OdDbDimData** pElement, OdDbDimData** value)
	{
		memmove(pElement, value, 4u);
	}
	internal unsafe static OdDbDimData** scx(OdDbDimData** _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Passes len plus d as the new length to sda with the flag true. For len 4 and d 2 the request
	/// is 6.
	/// </summary>
	internal unsafe static void scy(abk* a, uint logicalLength, uint len, int d)
	{
		sda(a, len + (uint)d, true);
	}
	internal unsafe static void sdb(OdDbDimData** pDestination, uint numElements)
	{
	}
	internal unsafe static void* @new(uint param0, void* _Where, jf.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void delete(void* A_0, void* A_1, jf.__clr_placement_new_t A_2)
	{
	}
	internal unsafe static OdDbEllipse* sde(awb* a)
	{
		return (OdDbEllipse*)*(int*)a;
	}
	/// <summary>
	/// The slot is zeroed before sdi runs, so sdi starts from an empty slot. The object pointer is
	/// read from the first word of pObject.
	/// </summary>
	internal unsafe static awb* sdg(awb* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		sdi(a, (OdRxObject*)*(int*)pObject);
		return a;
	}
	internal unsafe static void* @new(uint param0, void* _Where, lg.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void delete(void* A_0, void* A_1, lg.__clr_placement_new_t A_2)
	{
	}
	/// <summary>
	/// Zeroes the first two 32-bit words of the subentity id.
	/// </summary>
	internal unsafe static OdDbSubentId* sdj(OdDbSubentId* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		return a;
	}
	internal unsafe static OdDbFullSubentPath* sdk(OdDbFullSubentPath* a)
	{
		kit((OdDbBaseFullSubentPath*)a);
		return a;
	}
	internal unsafe static void** sdq(bcq* a, uint index)
	{
		sev(a, index);
		sex(a);
		return (void**)((index << 2) + *(int*)a);
	}
	internal unsafe static void sds(abj* a)
	{
		sek((abj.Buffer*)(*(int*)a - 16));
	}
	/// <summary>
	/// Elements are twelve bytes wide, so index 2 lies 24 bytes past the data start; sfe and sfg
	/// run on the array first.
	/// </summary>
	internal unsafe static OdDbFullSubentPath* sdu(abj* a, uint index)
	{
		sfe(a, index);
		sfg(a);
		return (OdDbFullSubentPath*)(index * 12 + *(int*)a);
	}
	internal unsafe static OdDbSymbolTableRecord* sdz(aev* a)
	{
		return (OdDbSymbolTableRecord*)*(int*)a;
	}
	internal unsafe static OdDbEntityHyperlinkPE* sea(aye* a)
	{
		return (OdDbEntityHyperlinkPE*)*(int*)a;
	}
	internal unsafe static aye* sec(aye* a, OdDbEntityHyperlinkPE* pObject, OdRxObjMod param2)
	{
		*(int*)a = (int)pObject;
		return a;
	}
	/// <summary>
	/// Passes the pointer held in pObject's slot to sfm together with this slot, then returns this
	/// slot.
	/// </summary>
	internal unsafe static ayf* sed(ayf* a, ayf* pObject)
	{
		sfm(a, (OdDbHyperlinkCollection*)*(int*)pObject);
		return a;
	}
	/// <summary>
	/// Hands back the stored pointer and zeroes the slot in the same step, so the slot no longer
	/// refers to the collection afterward.
	/// </summary>
	internal unsafe static OdDbHyperlinkCollection* see(ayf* a)
	{
		int result = *(int*)a;
		*(int*)a = 0;
		return (OdDbHyperlinkCollection*)result;
	}
	internal unsafe static ayf* seg(ayf* a)
	{
		*(int*)a = 0;
		return a;
	}
	/// <summary>
	/// Like sdg, this zeroes the slot before sfo runs, here taking the object pointer directly.
	/// </summary>
	internal unsafe static ayh* rmj(ayh* a, OdRxObject* pObject)
	{
		*(int*)a = 0;
		sfo(a, pObject);
		return a;
	}
	internal unsafe static aan* seh(aan* a)
	{
		*(int*)a = 0;
		return a;
	}
	internal unsafe static void sej(abj.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}
	internal unsafe static OdDbFullSubentPath* sem(abj.Buffer* a)
	{
		return (OdDbFullSubentPath*)((byte*)a + 16);
	}
	internal unsafe static void sen(bcq.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}
	internal unsafe static void** seq(bcq.Buffer* a)
	{
		return (void**)((byte*)a + 16);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ser(bcq* a)
	{
		return xre((OdRefCounter*)(*(int*)a - 16)) > 1;
	}
	internal unsafe static bcq.Buffer* ses(bcq* a)
	{
		return (bcq.Buffer*)(*(int*)a - 16);
	}
	internal unsafe static void sey(void** objects, uint numObjects)
	{
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool sfa(abj* a)
	{
		return xre((OdRefCounter*)(*(int*)a - 16)) > 1;
	}
	internal unsafe static abj.Buffer* sfb(abj* a)
	{
		return (abj.Buffer*)(*(int*)a - 16);
	}
	/// <summary>
	/// Calls sge with 0 on each twelve-byte path from the last to the first. For two paths it
	/// visits offsets 12 and 0.
	/// </summary>
	internal unsafe static void sfh(OdDbFullSubentPath* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			OdDbFullSubentPath* ptr = (OdDbFullSubentPath*)(numObjects * 12 + (uint)objects);
			do
			{
				numObjects--;
				ptr = (OdDbFullSubentPath*)((byte*)ptr - 12);
				sge(ptr, 0u);
			}
			while (numObjects != 0);
		}
	}
	internal unsafe static OdDbHyperlinkCollection* sfk(ayf* a)
	{
		return (OdDbHyperlinkCollection*)*(int*)a;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sfv()
	{
		return true;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sga()
	{
		return false;
	}
	internal unsafe static void sgb(OdDbFullSubentPath* pObject)
	{
		sge(pObject, 0u);
	}
	internal unsafe static void sgi(bcq* a, uint logicalLength, uint len, int d)
	{
		sgn(a, len + (uint)d, true);
	}
	/// <summary>
	/// After sgq resizes the array to len plus d, kit runs on only the d new slots, from back to
	/// front. For len 5 and d 2 it touches the slots at byte offsets 72 and 60; with d of 0 it does
	/// nothing beyond the resize.
	/// </summary>
	internal unsafe static void sgj(abj* a, uint logicalLength, uint len, int d)
	{
		sgq(a, len + (uint)d, true);
		uint num = (uint)d;
		OdDbFullSubentPath* ptr = (OdDbFullSubentPath*)(len * 12 + *(int*)a);
		OdDbFullSubentPath* ptr2;
		if (d != 0)
		{
			ptr2 = (OdDbFullSubentPath*)(d * 12 + (uint)ptr);
			do
			{
				num--;
				ptr2 = (OdDbFullSubentPath*)((byte*)ptr2 - 12);
				kit((OdDbBaseFullSubentPath*)ptr2);
			}
			while (num != 0);
		}
	}
	internal unsafe static OdDbFullSubentPath* sgm(OdDbFullSubentPath* _Arg)
	{
		return _Arg;
	}
	internal unsafe static void sgo(void** pDestination, uint numElements)
	{
	}
	/// <summary>
	/// Runs kit on each of the numElements twelve-byte paths starting at pDestination, last first;
	/// a count of zero does nothing.
	/// </summary>
	internal unsafe static void sgs(OdDbFullSubentPath* pDestination, uint numElements)
	{
		if (numElements != 0)
		{
			OdDbFullSubentPath* ptr = (OdDbFullSubentPath*)((byte*)pDestination + numElements * 12);
			do
			{
				numElements--;
				ptr = (OdDbFullSubentPath*)((byte*)ptr - 12);
				kit((OdDbBaseFullSubentPath*)ptr);
			}
			while (numElements != 0);
		}
	}
	internal unsafe static void sgu(OdDbFullSubentPath* pElement)
	{
		kit((OdDbBaseFullSubentPath*)pElement);
	}
	internal unsafe static void* @new(uint param0, void* _Where, qx.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void delete(void* A_0, void* A_1, qx.__clr_placement_new_t A_2)
	{
	}
	internal unsafe static void* @new(uint param0, void* _Where, ii.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void delete(void* A_0, void* A_1, ii.__clr_placement_new_t A_2)
	{
	}
	internal unsafe static void* @new(uint param0, void* _Where, gb.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void delete(void* A_0, void* A_1, gb.__clr_placement_new_t A_2)
	{
	}
	internal unsafe static void* @new(uint param0, void* _Where, eu.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void delete(void* A_0, void* A_1, eu.__clr_placement_new_t A_2)
	{
	}
	internal unsafe static OdDbFace* sha(atu* a)
	{
		return (OdDbFace*)*(int*)a;
	}
	/// <summary>
	/// As in sdg, the slot is zeroed before she runs with the object pointer read from pObject's
	/// first word.
	/// </summary>
	internal unsafe static atu* shc(atu* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		she(a, (OdRxObject*)*(int*)pObject);
		return a;
	}
	internal unsafe static void* @new(uint param0, void* _Where, cx.__clr_placement_new_t param2)
	{
		return _Where;
	}
	internal unsafe static void delete(void* A_0, void* A_1, cx.__clr_placement_new_t A_2)
	{
	}
}
