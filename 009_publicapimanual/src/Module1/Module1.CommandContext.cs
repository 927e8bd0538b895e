/*
 * Static helpers for the native-style objects behind the command context and the user IO bridge.
 * They cover buffered file reads and writes, reference-count forwarding, smart-pointer setup,
 * element addressing in counted arrays, placement allocation, and the load and unload bookkeeping
 * of the mixed module. Write-buffer helpers share one pattern: bytes staged in m_buffer up to
 * m_uBufferPos go to xef, and the position is reset before the base file buffer is sought, read or
 * copied. Array helpers treat m_pData as lying 16 bytes past a header that holds the reference
 * counter. Loading raises the counter kaj in xpi, and unloading lowers it in xpe or xpf, which run
 * the exit callbacks.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using q;
using Teigha.UserIO;

internal partial class Module1
{
	/// <summary>
	/// Reports end of input. With m_nInBuffer zero it defers to the base file buffer's own check
	/// through xeb. Otherwise the buffer is used up once the read position reaches the end, so a
	/// position of 512 with an end of 512 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xer(OdRdFileBuf* a)
	{
		if (a->m_nInBuffer == 0)
		{
			return xeb((OdBaseFileBuf*)a);
		}
		return (ulong)a->m_nBufferPos >= (ulong)a->m_nBufferEnd;
	}

	/// <summary>
	/// Bytes still staged are written out through xef and the position reset before xdz moves the
	/// file position, so they reach the file before the position changes.
	/// </summary>
	internal static unsafe ulong xey(OdWrFileBuf* a, long offset, OdDb.FilerSeekType seekType)
	{
		uint num = (uint)a->m_uBufferPos;
		if (num != 0)
		{
			xef((OdBaseFileBuf*)a, &a->m_buffer, num);
			a->m_uBufferPos = 0;
		}
		return xdz((OdBaseFileBuf*)a, offset, seekType);
	}

	/// <summary>
	/// Appends one byte to the staging buffer. Once 8192 bytes are staged, they are first written
	/// out and the position restarts at 0. For example, at position 8192 the buffer is written, the
	/// new byte lands at index 0, and the position becomes 1.
	/// </summary>
	internal static unsafe void xez(OdWrFileBuf* a, byte value)
	{
		uint i = (uint)a->m_uBufferPos;
		if (i >= 8192 && i != 0)
		{
			xef((OdBaseFileBuf*)a, &a->m_buffer, i);
			a->m_uBufferPos = 0;
		}
		*((byte*)&a->m_buffer + a->m_uBufferPos) = value;
		a->m_uBufferPos++;
	}

	/// <summary>
	/// Staged bytes are written out before xdx only when m_bAlwaysFlush is zero. With it nonzero,
	/// xdx is called directly and m_uBufferPos is left as it is.
	/// </summary>
	internal static unsafe void xfc(OdWrFileBuf* a)
	{
		if (a->m_bAlwaysFlush == 0)
		{
			uint num = (uint)a->m_uBufferPos;
			if (num != 0)
			{
				xef((OdBaseFileBuf*)a, &a->m_buffer, num);
				a->m_uBufferPos = 0;
			}
		}
		xdx((OdBaseFileBuf*)a);
	}

	/// <summary>
	/// Writes out staged bytes before reading one byte through xec, so the base buffer is no longer
	/// behind this object's staged writes.
	/// </summary>
	internal static unsafe byte xfd(OdWrFileBuf* a)
	{
		uint num = (uint)a->m_uBufferPos;
		if (num != 0)
		{
			xef((OdBaseFileBuf*)a, &a->m_buffer, num);
			a->m_uBufferPos = 0;
		}
		return xec((OdBaseFileBuf*)a);
	}

	/// <summary>
	/// A caller block goes straight to xed, but only after any staged bytes, so the file receives
	/// bytes in the order they were given.
	/// </summary>
	internal static unsafe void xfe(OdWrFileBuf* a, void* buffer, uint numBytes)
	{
		uint num = (uint)a->m_uBufferPos;
		if (num != 0)
		{
			xef((OdBaseFileBuf*)a, &a->m_buffer, num);
			a->m_uBufferPos = 0;
		}
		xed((OdBaseFileBuf*)a, buffer, numBytes);
	}

	/// <summary>
	/// Staged bytes are written out before xeh copies sourceStart to sourceEnd into pDestination,
	/// so a range that covers recent writes finds them in the file.
	/// </summary>
	internal static unsafe void xff(OdWrFileBuf* a, OdStreamBuf* pDestination, ulong sourceStart, ulong sourceEnd)
	{
		uint num = (uint)a->m_uBufferPos;
		if (num != 0)
		{
			xef((OdBaseFileBuf*)a, &a->m_buffer, num);
			a->m_uBufferPos = 0;
		}
		xeh((OdBaseFileBuf*)a, pDestination, sourceStart, sourceEnd);
	}

	/// <summary>
	/// Returns what xre yields for the embedded m_Counter. xfj passes the same counter to xrf, and
	/// this pair repeats below for dib, bav, dic and bbf.
	/// </summary>
	internal static unsafe int xfh(cmf* a) => xre(&a->m_Counter);

	internal static unsafe void xfj(cmf* a)
	{
		xrf(&a->m_Counter);
	}

	/// <summary>
	/// Releases memory through odrxFree; xin, xio, xjk, xjp, xkt, xle, xlf and xlg do the same.
	/// </summary>
	internal static unsafe void xfk(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Placement overloads of this shape return _Where unchanged, so construction happens in memory
	/// the caller already holds. The matching delete overloads do nothing, because nothing was
	/// allocated.
	/// </summary>
	internal static unsafe void* @new(uint _, void* _Where, dq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, qy.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, qy.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe void* @new(uint _, void* _Where, bg.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, bg.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// xfy runs on the index first. The result is m_pData plus arrayIndex times the element size,
	/// so with an 8-byte axg, index 3 lies 24 bytes past m_pData.
	/// </summary>
	internal static unsafe axg* xfq(dhw* a, uint arrayIndex)
	{
		xfy(a, arrayIndex);
		return (axg*)((ulong)arrayIndex * (ulong)sizeof(axg) + (ulong)(nint)a->m_pData);
	}

	internal static unsafe OdLyLayerFilter* xft(axg* a)
	{
		return a->m_pObject;
	}

	/// <summary>
	/// The header of the array buffer sits 16 bytes before m_pData. xgh below does the reverse and
	/// adds 16 to a header to reach the first element.
	/// </summary>
	internal static unsafe dhw.Buffer* xfu(dhw* a)
	{
		return (dhw.Buffer*)((ulong)(nint)a->m_pData - 16uL);
	}

	internal static unsafe axg* xfv(dhw* a)
	{
		return a->m_pData;
	}

	/// <summary>
	/// Compares the held object pointers, not the addresses of the two wrappers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xga(axg* a, axg* pObject)
	{
		return a->m_pObject == pObject->m_pObject;
	}

	/// <summary>
	/// Reads the counter in the header 16 bytes before m_pData through xre. A count of 2 or more
	/// gives true, and a count of 1 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xgb(dhw* a)
	{
		return xre((OdRefCounter*)((byte*)a->m_pData - 16)) > 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool xga(axg* a, void* pObject)
	{
		return a->m_pObject == pObject;
	}

	internal static unsafe axg* xgh(dhw.Buffer* a)
	{
		return (axg*)((ulong)(nint)a + 16uL);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xgi()
	{
		return false;
	}

	/// <summary>
	/// Calls xgn on each of numObjects elements, from the last back to the first. With 3 it visits
	/// indices 2, 1 and 0, and with 0 it does nothing.
	/// </summary>
	internal static unsafe void xgl(axg* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			axg* ptr = (axg*)((ulong)numObjects * (ulong)sizeof(axg) + (ulong)(nint)objects);
			do
			{
				numObjects--;
				ptr--;
				xgn(ptr);
			}
			while (numObjects != 0);
		}
	}

	internal static unsafe axg* xgq(axg* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void* @new(uint _, void* _Where, jy.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, jy.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe OdLyLayerGroup* xgu(axf* a)
	{
		return a->m_pObject;
	}

	/// <summary>
	/// m_pObject is cleared before xgy so the assignment starts from an empty pointer rather than
	/// from whatever the memory held. xij, xiu, xmm, kec, xnj and rbf follow the same order.
	/// </summary>
	internal static unsafe axf* xgw(axf* a, OdRxObjectPtr* pObject)
	{
		a->m_pObject = null;
		xgy(a, pObject->m_pObject);
		return a;
	}

	internal static unsafe void* @new(uint _, void* _Where, oh.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Fills triangulation settings with one of two presets. True gives a side of 100000, an angle
	/// of 360 and strategy 0, with hole filling and triangulate-all on. False gives side 0, angle
	/// 15 and strategy 2, with both off. Version, border, deviation, maxdim and rect elimination
	/// are set the same in both.
	/// </summary>
	internal static unsafe wrTriangulationParams* xgz(wrTriangulationParams* a, [MarshalAs(UnmanagedType.U1)] bool bNewTess)
	{
		if (bNewTess)
		{
			a->m_nVersion = 10000;
			a->m_fTriangleSide = 100000.0;
			a->m_fAngle = 360.0;
			a->m_fBorder = 0.0;
			a->m_fDeviation = 0.0;
			a->m_raytrace_strategy = 0;
			a->m_raytrace_strategy_maxdim = 0;
			a->m_bFillHoles = 1;
			a->m_bEliminateRects = 0;
			a->m_bTriangulateAll = 1;
		}
		else
		{
			a->m_nVersion = 10000;
			a->m_fTriangleSide = 0.0;
			a->m_fAngle = 15.0;
			a->m_fBorder = 0.0;
			a->m_fDeviation = 0.0;
			a->m_raytrace_strategy = 2;
			a->m_raytrace_strategy_maxdim = 0;
			a->m_bFillHoles = 0;
			a->m_bEliminateRects = 0;
			a->m_bTriangulateAll = 0;
		}
		return a;
	}

	internal static unsafe void* @new(uint _, void* _Where, jo.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, iu.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, iu.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Release forwarders: each views its argument as an OdRxObject and hands it to xri. xhl
	/// instead passes an OdError view to xsj.
	/// </summary>
	internal static unsafe void xhe(UserIO* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xhf(bav* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xhg(OdDbUserIO* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xhh(OdEdBaseUserIO* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xhi(OdEdUserIO* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xhl(OdEdOtherInput* a)
	{
		xsj((OdError*)a);
	}

	/// <summary>
	/// kcr yields a character pointer for the OdString. The string constructor reads it up to the
	/// first zero character, and the text is written to the current editor.
	/// </summary>
	internal static unsafe void xhp(UserIO* a, OdString* string1)
	{
		char* ptr = (char*)kcr(string1);
		Teigha.UserIO.Editor.Current.WriteMessage(new string(ptr));
	}

	/// <summary>
	/// Writes the origin, 0,0,0, into b and returns b; the UserIO argument is not read.
	/// </summary>
	internal static unsafe OdGePoint3d* xhs(UserIO* a, OdGePoint3d* b)
	{
		b->x = 0.0;
		b->y = 0.0;
		b->z = 0.0;
		return b;
	}

	internal static unsafe void xht(UserIO* a, OdGePoint3d* pt)
	{
	}

	internal static unsafe void xhz(UserIO* a, OdSelectionSet* pSSet)
	{
		Teigha.UserIO.Editor.Current.WriteMessage("warning: setPickfirst not implemented yet");
	}

	/// <summary>
	/// Starts both the object pointer and the reference pointer as null.
	/// </summary>
	internal static unsafe dia* xie(dia* a)
	{
		a->m_pObject = null;
		a->m_pReference = null;
		return a;
	}

	internal static unsafe int xif(dib* a)
	{
		return xre(&a->m_Counter);
	}

	internal static unsafe void xih(dib* a)
	{
		xrf(&a->m_Counter);
	}

	internal static unsafe dhz* xij(dhz* a, OdBaseObjectPtr* pObject)
	{
		a->m_pObject = null;
		xiy(a, pObject->m_pObject);
		return a;
	}

	internal static unsafe int xik(bav* a)
	{
		return xre(&a->m_Counter);
	}

	internal static unsafe void xim(bav* a)
	{
		xrf(&a->m_Counter);
	}

	internal static unsafe void xin(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void xio(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Stores pObject reinterpreted as an OdEdUserIO pointer without touching any counter; the
	/// OdRxObjMod argument only picks this overload.
	/// </summary>
	internal static unsafe aqf* xiq(aqf* a, OdDbUserIO* pObject, OdRxObjMod _)
	{
		a->m_pObject = (OdEdUserIO*)pObject;
		return a;
	}

	internal static unsafe OdDbSelectionSet* xir(aek* a)
	{
		return a->m_pObject;
	}

	internal static unsafe aql* xiu(aql* a, OdBaseObjectPtr* pObject)
	{
		a->m_pObject = null;
		xjc(a, pObject->m_pObject);
		return a;
	}

	internal static unsafe aql* xiu(aql* a)
	{
		a->m_pObject = null;
		return a;
	}

	internal static unsafe aqr* xiw(aqr* a)
	{
		a->m_pObject = null;
		return a;
	}

	internal static unsafe OdDbUserIO* xjh(OdDbUserIO* a)
	{
		return a;
	}

	internal static unsafe OdEdBaseUserIO* xji(OdEdBaseUserIO* a)
	{
		return a;
	}

	internal static unsafe OdEdUserIO* xjj(OdEdUserIO* a)
	{
		return a;
	}

	internal static unsafe void xjk(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void xjo(dib* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xjp(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void* @new(uint _, void* _Where, ba.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ba.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe OdEdBaseIO* xjs(OdEdCommandContext* a)
	{
		return null;
	}

	/// <summary>
	/// Returns the stored m_pUserIO reinterpreted as OdEdUserIO, with no counter change.
	/// </summary>
	internal static unsafe OdEdUserIO* xjw(CommandContext* a)
	{
		return (OdEdUserIO*)a->m_pUserIO;
	}

	internal static unsafe OdEdFunctionIO* xjx(CommandContext* a)
	{
		return null;
	}

	internal static unsafe OdRxObject* xjy(CommandContext* a)
	{
		return (OdRxObject*)a->m_pDataObj;
	}

	internal static unsafe void xjz(CommandContext* a, OdString* szPathName, OdRxObject* pDataObj)
	{
	}

	internal static unsafe int xkb(dic* a)
	{
		return xre(&a->m_Counter);
	}

	internal static unsafe void xkd(dic* a)
	{
		xrf(&a->m_Counter);
	}

	internal static unsafe int xke(bbf* a)
	{
		return xre(&a->m_Counter);
	}

	internal static unsafe void xkg(bbf* a)
	{
		xrf(&a->m_Counter);
	}

	internal static unsafe OdEdCommandContext* xkh(aqe* a)
	{
		return a->m_pObject;
	}

	/// <summary>
	/// Stores pObject as given, with no counter call. The overload without a pointer below starts
	/// the field as null.
	/// </summary>
	internal static unsafe aqe* xkj(aqe* a, OdEdCommandContext* pObject, OdRxObjMod _)
	{
		a->m_pObject = pObject;
		return a;
	}

	internal static unsafe aqe* xkj(aqe* a)
	{
		a->m_pObject = null;
		return a;
	}

	/// <summary>
	/// Passes the database to wxb, whereas vvg below writes it straight into m_pDatabase.
	/// </summary>
	internal static unsafe aao* www(aao* a, OdDbDatabase* pObject)
	{
		wxb(a, pObject);
		return a;
	}

	internal static unsafe aao* vvg(aao* a, OdDbDatabase* pObject, OdRxObjMod _)
	{
		a->m_pDatabase = pObject;
		return a;
	}

	internal static unsafe OdEdUserIO* xkk(aqp* a)
	{
		return a->m_pObject;
	}

	internal static unsafe OdEdCommandContext* adrg(aqe* a)
	{
		return a->m_pObject;
	}

	internal static unsafe void xkt(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Views the dic as a CommandContext and forwards it to xkz.
	/// </summary>
	internal static unsafe void xkx(dic* a)
	{
		xkz((CommandContext*)a);
	}

	internal static unsafe void xlb(bbf* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xlc(OdDbCommandContext* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xld(OdEdCommandContext* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xle(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void xlf(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void xlg(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe aqp* xlh(aqp* a)
	{
		a->m_pObject = null;
		return a;
	}

	internal static unsafe void* @new(uint _, void* _Where, ir.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ir.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Ignores its argument and calls terminate, as does xlp.
	/// </summary>
	internal static unsafe void xlo(void* A_0)
	{
		terminate();
	}

	internal static unsafe void xlp(void* A_0)
	{
		terminate();
	}

	internal static unsafe void xlu(bbj* a)
	{
		xri((OdRxObject*)a);
	}

	internal static unsafe void xlw(OdEdCommandStackReactor* a)
	{
		xri((OdRxObject*)a);
	}

	/// <summary>
	/// Turns the stored raw pointer back into the GCHandle that xmg allocated, frees it, and nulls
	/// the field.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void xmf(did* a)
	{
		IntPtr intPtr = new IntPtr(a->m_handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		a->m_handle = null;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static did* xmg(did* a)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		a->m_handle = value.ToPointer();
		return a;
	}

	internal static unsafe void xmh(bbj* a)
	{
	}

	internal static unsafe void xmi(bbj* a)
	{
	}

	internal static unsafe OdEdCommandStack* xmj(ayq* a)
	{
		return a->m_pObject;
	}

	internal static unsafe ays* xmm(ays* a, OdBaseObjectPtr* pObject)
	{
		a->m_pObject = null;
		xmp(a, pObject->m_pObject);
		return a;
	}

	internal static unsafe void* @new(uint _, void* _Where, rl.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, rl.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe OdEdCommand* xmq(ays* a)
	{
		return (OdEdCommand*)a->m_pObject;
	}

	internal static unsafe ays* xmm(ays* a, OdRxObject* pObject)
	{
		a->m_pObject = null;
		xmp(a, pObject);
		return a;
	}

	internal static unsafe OdEdCommandContext* xmr(aqe* a)
	{
		return a->m_pObject;
	}

	internal static unsafe yd* kec(yd* a, OdRxObjectPtr* pObject)
	{
		a->m_pObject = null;
		xms(a, pObject->m_pObject);
		return a;
	}

	internal static unsafe void* @new(uint _, void* _Where, oo.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, oo.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe void* @new(uint _, void* _Where, hv.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, kg.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, kg.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe OdDbSelectionSet* xmu(aek* a)
	{
		return a->m_pObject;
	}

	/// <summary>
	/// Hands the iterator out and nulls the field, so this wrapper no longer refers to it
	/// afterwards.
	/// </summary>
	internal static unsafe OdSelectionSetIterator* xmv(aqm* a)
	{
		OdSelectionSetIterator* pObject = a->m_pObject;
		a->m_pObject = null;
		return pObject;
	}

	internal static unsafe OdDbVisualSelection* xmx(aqn* a)
	{
		return a->m_pObject;
	}

	internal static unsafe aqn* xmz(aqn* a, OdDbVisualSelection* pObject, OdRxObjMod _)
	{
		a->m_pObject = pObject;
		return a;
	}

	internal static unsafe OdDbSelectionMethod* xna(aqo* a)
	{
		return a->m_pObject;
	}

	internal static unsafe void* @new(uint _, void* _Where, az.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, az.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe void* @new(uint _, void* _Where, bj.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, bj.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe void* @new(uint _, void* _Where, iq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, jg.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, sl.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, hf.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, ih.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, dr.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, jw.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, ge.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, mb.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, bb.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, lm.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, pd.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, fm.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, lr.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, ry.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, ki.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _, void* _Where, iw.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, iw.__clr_placement_new_t A_2)
	{
	}

	internal static unsafe OdDbLayerFilter* xnh(axi* a)
	{
		return a->m_pObject;
	}

	internal static unsafe axi* xnj(axi* a, OdRxObjectPtr* pObject)
	{
		a->m_pObject = null;
		xnl(a, pObject->m_pObject);
		return a;
	}

	internal static unsafe void* @new(uint _, void* _Where, eq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, eq.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Runs xnr on the index, then adds index times the pointer size to m_pData. In a 64-bit
	/// process, index 2 lies 16 bytes past m_pData, and xno does the same for its own array.
	/// </summary>
	internal static unsafe OdLyRelExpr** xnn(dih* a, uint arrayIndex)
	{
		xnr(a, arrayIndex);
		return (OdLyRelExpr**)((ulong)arrayIndex * (ulong)sizeof(OdLyRelExpr*) + (ulong)(nint)a->m_pData);
	}

	internal static unsafe OdLyAndExpr** xno(dii* a, uint index)
	{
		xnt(a, index);
		return (OdLyAndExpr**)((ulong)index * (ulong)sizeof(OdLyAndExpr*) + (ulong)(nint)a->m_pData);
	}

	internal static unsafe axg* rbf(axg* a, OdRxObjectPtr* pObject)
	{
		a->m_pObject = null;
		xnu(a, pObject->m_pObject);
		return a;
	}

	internal static unsafe OdLyRelExpr** xnq(dih* a)
	{
		return a->m_pData;
	}

	/// <summary>
	/// As with xfu, the header of each array lies 16 bytes before its m_pData.
	/// </summary>
	internal static unsafe dii.Buffer* xns(dii* a)
	{
		return (dii.Buffer*)((ulong)(nint)a->m_pData - 16uL);
	}

	internal static unsafe dih.Buffer* xnz(dih* a)
	{
		return (dih.Buffer*)((ulong)(nint)a->m_pData - 16uL);
	}

	/// <summary>
	/// Exception filter. Records whose first 32-bit field differs from the fixed code return 0 and
	/// keep searching. A matching record is stored as the current exception along with its context
	/// record, and then terminate is called.
	/// </summary>
	[SecurityCritical]
	[SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe int xoa(_EXCEPTION_POINTERS* pExPtrs)
	{
		EHExceptionRecord* ptr = pExPtrs->ExceptionRecord;
		if (*(int*)ptr != -529697949)
		{
			return 0;
		}
		*(EHExceptionRecord**)__current_exception() = ptr;
		*(void**)__current_exception_context() = pExPtrs->ContextRecord;
		terminate();
		return 0;
	}

	/// <summary>
	/// Casts the signed count to unsigned and forwards to the overload taking a uint.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (uint)count, destructor);
	}

	/// <summary>
	/// Always throws, carrying both the exception that caused the load failure and the one raised
	/// during cleanup.
	/// </summary>
	internal static void xob(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void xoc(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void xoc(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Registers the handler with the module uninitializer so it runs on unload.
	/// </summary>
	internal static void xod(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Builds a Guid from the 16 bytes of the native structure: a 32-bit field at offset 0, 16-bit
	/// fields at offsets 4 and 6, then single bytes at offsets 8 through 15, all read in the
	/// machine's byte order.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid xoe(_GUID* guid)
	{
		byte* bytes = (byte*)guid;
		Guid result = new Guid(*(uint*)bytes, *(ushort*)(bytes + 4), *(ushort*)(bytes + 6), *(bytes + 8), *(bytes + 9), *(bytes + 10), *(bytes + 11), *(bytes + 12), *(bytes + 13), *(bytes + 14), *(bytes + 15));
		return result;
	}

	/// <summary>
	/// Managed code is allowed unless __scrt_native_dllmain_reason is 0 or 1; any other value gives
	/// true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		return __scrt_native_dllmain_reason switch
		{
			0u => false,
			1u => false,
			_ => true,
		};
	}

	/// <summary>
	/// Keeps a boxed int.MaxValue alive and returns 0; the cookie is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int xoh(void* cookie)
	{
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when xoi holds and kai is unset, or when xoj holds, kap is unset and native startup is
	/// still uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xok()
	{
		return (xoi() && !kai) || (xoj() && !kap && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool xol()
	{
		return kag;
	}

	/// <summary>
	/// Reset helpers: each puts one module counter, flag or Progress field back to its starting
	/// value.
	/// </summary>
	internal static void xon()
	{
		kak = 0;
	}

	internal static void xoo()
	{
		kae = 0;
	}

	internal static void xop()
	{
		kan = false;
	}

	internal static void xoq()
	{
		kao = Progress.NotStarted;
	}

	internal static void xor()
	{
		kal = Progress.NotStarted;
	}

	internal static void xos()
	{
		kac = Progress.NotStarted;
	}

	internal static void xot()
	{
		kaf = Progress.NotStarted;
	}

	/// <summary>
	/// Sets the message to report if initializing the default appdomain fails, then runs xom.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void xov(LanguageSupport* a)
	{
		xpk((diq*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		xom();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void xoz(LanguageSupport* a)
	{
		xpk((diq*)a, "The C++ module failed to load during registration for the unload events.\n");
		xod(xpe);
	}

	[SecurityCritical]
	internal static void xpb()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears kai. Only if kam is set does it also call _cexit, return
	/// native startup to uninitialized and clear kam. kap is cleared either way, and the result is
	/// always 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int xpc(void* cookie)
	{
		_exit_callback();
		kai = false;
		if (kam)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			kam = false;
		}
		kap = false;
		return 0;
	}

	/// <summary>
	/// Acts only when kak is nonzero and this call is the first to swap kae from 0 to 1. It then
	/// lowers kaj, runs the app exit callback through xpb, and calls xpd only when kaj reached
	/// zero. For example, kaj 2 becomes 1, so xpd is skipped.
	/// </summary>
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void xpe(object _, EventArgs A_1)
	{
		if (kak != 0 && Interlocked.Exchange(ref kae, 1) == 0)
		{
			bool bRequestToCallExit = Interlocked.Decrement(ref kaj) == 0;
			xpb();
			if (bRequestToCallExit)
			{
				xpd();
			}
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void xpf(LanguageSupport* a, Exception innerException)
	{
		try
		{
			bool bRequestToCallExit = Interlocked.Decrement(ref kaj) == 0;
			xpb();
			if (bRequestToCallExit)
			{
				xpd();
			}
		}
		catch (Exception nestedException) when (!(nestedException is RuntimeWrappedException))
		{
			xob(innerException, nestedException);
		}
		catch
		{
			xob(innerException, null);
		}
	}

	[SecurityCritical]
	internal unsafe static LanguageSupport* xpg(LanguageSupport* a)
	{
		xpm((diq*)a);
		return a;
	}

	[SecurityCritical]
	internal unsafe static void xph(LanguageSupport* a)
	{
		xpl((diq*)a);
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void xpi(LanguageSupport* a)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			xpk((diq*)a, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref kaj);
				flag = true;
			}
			xpa(a);
		}
		catch (Exception innerException) when (!(innerException is RuntimeWrappedException))
		{
			if (flag)
			{
				xpf(a, innerException);
			}
			xoc(xpj((diq*)a), innerException);
		}
		catch
		{
			if (flag)
			{
				xpf(a, null);
			}
			xoc(xpj((diq*)a), null);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string xpj(diq* a)
	{
		IntPtr value = new IntPtr(a->_pString);
		GCHandle gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static diq* xpk(diq* a, string t)
	{
		IntPtr value = new IntPtr(a->_pString);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return a;
	}
}
