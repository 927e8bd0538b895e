/*
 * Gives the export code direct access to native records by fixed byte offsets. It covers DWF, 3D
 * DWF and PDF export parameter blocks, DWF page data with its image resources, and arrays whose
 * element data sits 16 bytes past a header. Array handles hold the element-data address: the
 * header is found by subtracting 16 and the data by adding 16 to a header address. Record copies
 * go field by field, with strings through qwq and handle fields keeping the xrf-then-kgv order.
 * Destructor helpers run the member cleanup first and free the memory only when bit 0 of their
 * flags is set.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using TD_DWF_EXPORT;
using TD_DWF_IMPORT;
using TD_PDF_2D_EXPORT;

internal partial class Module1
{
	/// <summary>
	/// Sets up an array handle: a zero growLength becomes 8, so (10, 0) calls wks(10, 8). The
	/// handle stores the returned address plus 16, so it points past the 16-byte header that wlc
	/// and wky later reach by subtracting 16.
	/// </summary>
	internal unsafe static ddo* wki(ddo* a, uint physicalLength, int growLength)
	{
		*(int*)a = 0;
		int num;
		if (growLength != 0)
		{
			num = growLength;
		}
		else
		{
			num = 8;
		}
		growLength = num;
		*(int*)a = (int)((long)wks(physicalLength, growLength) + 16L);
		return a;
	}

	internal unsafe static OdGsViewImpl* wkm(bey* a)
	{
		return *(OdGsViewImpl**)a;
	}

	/// <summary>
	/// Clears the held pointer before passing the source's first int to wlh, so wlh never sees a
	/// leftover value in a.
	/// </summary>
	internal unsafe static bey* wko(bey* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		wlh(a, *(int*)pObject);
		return a;
	}

	/// <summary>
	/// Same pattern as wki but through osb: a zero growLength becomes 8, and the stored address is
	/// osb's result plus 16.
	/// </summary>
	internal unsafe static abo* lrq(abo* a, uint physicalLength, int growLength)
	{
		*(int*)a = 0;
		int num;
		if (growLength != 0)
		{
			num = growLength;
		}
		else
		{
			num = 8;
		}
		growLength = num;
		*(int*)a = (int)((long)osb(physicalLength, growLength) + 16L);
		return a;
	}

	internal unsafe static vh* wkq(vh* a)
	{
		*(int*)a = 0;
		return a;
	}

	/// <summary>
	/// Element data starts 16 bytes after the buffer header, the reverse of the minus-16 step in
	/// wlc.
	/// </summary>
	internal unsafe static OdGsDCPoint* wkt(ddo.Buffer* a)
	{
		return (OdGsDCPoint*)((long)a + 16L);
	}

	internal unsafe static void wku(ddk.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	internal unsafe static OdGsModel** wkx(ddk.Buffer* a)
	{
		return (OdGsModel**)((long)a + 16L);
	}

	/// <summary>
	/// The handle holds the element-data address, so subtracting 16 gives back the header that wks
	/// returned.
	/// </summary>
	internal unsafe static ddk.Buffer* wky(ddk* a)
	{
		return (ddk.Buffer*)(*(int*)a - 16);
	}

	internal unsafe static ddo.Buffer* wlc(ddo* a)
	{
		return (ddo.Buffer*)(*(int*)a - 16);
	}

	/// <summary>
	/// True when xre on the header gives more than 1, meaning the buffer is reported as held by
	/// more than one handle.
	/// </summary>
	internal unsafe static bool wlk(ddk* a)
	{
		return xre(*(int*)a - 16) > 1;
	}

	internal unsafe static void wlo(OdGsModel** objects, uint numObjects)
	{
	}

	internal unsafe static bool wlp(ddo* a)
	{
		return xre(*(int*)a - 16) > 1;
	}

	internal unsafe static void wlu(OdGsDCPoint* objects, uint numObjects)
	{
	}

	internal static bool wly()
	{
		return true;
	}

	internal static bool wmb()
	{
		return true;
	}

	/// <summary>
	/// Copies exactly 8 bytes, one OdGsDCPoint, from value into pElement.
	/// </summary>
	internal unsafe static void wmd(OdGsDCPoint* pElement, OdGsDCPoint* value)
	{
		memmove((void*)pElement, (void*)value, 8u);
	}

	internal unsafe static OdGsDCPoint* wmi(OdGsDCPoint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void wmm(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Stores pObject as the held pointer without any call on it; mode is not read.
	/// </summary>
	internal unsafe static ddm* wmo(ddm* a, Teigha.GraphicsSystem.EnumeratorConverter* pObject, OdRxObjMod mode)
	{
		*(Teigha.GraphicsSystem.EnumeratorConverter**)a = pObject;
		return a;
	}

	internal unsafe static void wmw(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Rebuilds the GCHandle from the int stored in a and frees it, then zeroes the slot so the
	/// freed handle is not used again. It pairs with wmy.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void wmx(ddn* a)
	{
		IntPtr intPtr = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// Allocates a GCHandle whose target is null and stores its pointer form in a. wmx later turns
	/// it back into a handle and frees it.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ddn* wmy(ddn* a)
	{
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(void**)a = intPtr.ToPointer();
		return a;
	}

	/// <summary>
	/// Placement form: no memory is allocated and the caller's _Where comes back unchanged.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where, nv.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, nv.__clr_placement_new_t placement)
	{
	}

	/// <summary>
	/// Copies a 16-byte record: the string at offset 0 through qwq, then the three ints at 4, 8 and
	/// 12.
	/// </summary>
	internal unsafe static void wna(ImageResource* a, ImageResource* from)
	{
		qwq((OdString*)a, (OdString*)from);
		*(int*)((long)a + 4L) = *(int*)((long)from + 4L);
		*(int*)((long)a + 8L) = *(int*)((long)from + 8L);
		*(int*)((long)a + 12L) = *(int*)((long)from + 12L);
	}

	/// <summary>
	/// Copies a 76-byte record: ten strings at offsets 0 to 36, two 16-byte image records at 40 and
	/// 56, and a buffer handle at 72. That layout matches the 76 passed to delete in wqz.
	/// </summary>
	internal unsafe static DwfPageData* wnc(DwfPageData* a, DwfPageData* from)
	{
		qwq((OdString*)a, (OdString*)from);
		qwq((OdString*)((long)a + 4L), (OdString*)((long)from + 4L));
		qwq((OdString*)((long)a + 8L), (OdString*)((long)from + 8L));
		qwq((OdString*)((long)a + 12L), (OdString*)((long)from + 12L));
		qwq((OdString*)((long)a + 16L), (OdString*)((long)from + 16L));
		qwq((OdString*)((long)a + 20L), (OdString*)((long)from + 20L));
		qwq((OdString*)((long)a + 24L), (OdString*)((long)from + 24L));
		qwq((OdString*)((long)a + 28L), (OdString*)((long)from + 28L));
		qwq((OdString*)((long)a + 32L), (OdString*)((long)from + 32L));
		qwq((OdString*)((long)a + 36L), (OdString*)((long)from + 36L));
		// Each 16-byte image record here is copied the same way as in wna.
		ImageResource* ptr = (ImageResource*)((long)from + 40L);
		ImageResource* ptr2 = (ImageResource*)((long)a + 40L);
		qwq((OdString*)ptr2, (OdString*)ptr);
		*(int*)((long)ptr2 + 4L) = *(int*)((long)ptr + 4L);
		*(int*)((long)ptr2 + 8L) = *(int*)((long)ptr + 8L);
		*(int*)((long)ptr2 + 12L) = *(int*)((long)ptr + 12L);
		ImageResource* ptr3 = (ImageResource*)((long)from + 56L);
		ImageResource* ptr4 = (ImageResource*)((long)a + 56L);
		qwq((OdString*)ptr4, (OdString*)ptr3);
		*(int*)((long)ptr4 + 4L) = *(int*)((long)ptr3 + 4L);
		*(int*)((long)ptr4 + 8L) = *(int*)((long)ptr3 + 8L);
		*(int*)((long)ptr4 + 12L) = *(int*)((long)ptr3 + 12L);
		// The source header goes to xrf before the destination's old header goes to kgv, and only
		// then is the handle copied. When a and from are the same record, both calls see one
		// header in that order.
		xrf(*(int*)((long)from + 72L) - 16);
		kgv(*(int*)((long)a + 72L) - 16);
		*(int*)((long)a + 72L) = *(int*)((long)from + 72L);
		return a;
	}

	internal unsafe static void wnd(ImageResource* a)
	{
		xqe((OdString*)a);
	}

	/// <summary>
	/// Same field copy as wna, but returns the destination so calls can chain.
	/// </summary>
	internal unsafe static ImageResource* wne(ImageResource* a, ImageResource* source)
	{
		qwq((OdString*)a, (OdString*)source);
		*(int*)((long)a + 4L) = *(int*)((long)source + 4L);
		*(int*)((long)a + 8L) = *(int*)((long)source + 8L);
		*(int*)((long)a + 12L) = *(int*)((long)source + 12L);
		return a;
	}

	internal unsafe static OdRxObject* wnh(Dwf3dExportParams* a)
	{
		return *(OdRxObject**)a;
	}

	internal unsafe static void wni(Dwf3dExportParams* a, OdRxObject* pDb)
	{
		*(OdRxObject**)a = pDb;
	}

	/// <summary>
	/// The file name string sits at offset 4 and is assigned through qwq, not by writing the
	/// pointer.
	/// </summary>
	internal unsafe static void wnj(Dwf3dExportParams* a, OdString* sDwfFileName)
	{
		qwq((OdString*)((long)a + 4L), sDwfFileName);
	}

	internal unsafe static void wnl(Dwf3dExportParams* a, int iValue)
	{
		*(int*)((long)a + 8L) = iValue;
	}

	internal unsafe static int wnm(Dwf3dExportParams* a)
	{
		return *(int*)((long)a + 8L);
	}

	internal unsafe static void wnn(Dwf3dExportParams* a, int iValue)
	{
		*(int*)((long)a + 12L) = iValue;
	}

	internal unsafe static int wno(Dwf3dExportParams* a)
	{
		return *(int*)((long)a + 12L);
	}

	/// <summary>
	/// The background is stored as a raw 32-bit value at offset 16 and read back unchanged by wnq.
	/// </summary>
	internal unsafe static void wnp(Dwf3dExportParams* a, uint background)
	{
		*(int*)((long)a + 16L) = (int)background;
	}

	internal unsafe static uint wnq(Dwf3dExportParams* a)
	{
		return *(uint*)((long)a + 16L);
	}

	/// <summary>
	/// Keeps only the palette pointer. No entries are copied, so the array must stay valid while
	/// the record refers to it.
	/// </summary>
	internal unsafe static void wnr(Dwf3dExportParams* a, uint* pPalette)
	{
		*(uint**)((long)a + 20L) = pPalette;
	}

	internal unsafe static uint* wns(Dwf3dExportParams* a)
	{
		return *(uint**)((long)a + 20L);
	}

	internal unsafe static void wnt(Dwf3dExportParams* a, OdString* sTitle)
	{
		qwq((OdString*)((long)a + 24L), sTitle);
	}

	/// <summary>
	/// Runs wng first. The 44-byte block is released only when bit 0 of flags is set, so flags 0
	/// cleans up the members but keeps the memory.
	/// </summary>
	internal unsafe static void* wnx(Dwf3dExportParams* a, uint flags)
	{
		wng(a);
		if ((flags & 1u) != 0)
		{
			delete(a, 44u);
		}
		return a;
	}

	/// <summary>
	/// Assigns one array handle to another in the same order as wnc: xrf on the source header, kgv
	/// on the old destination header, then copy.
	/// </summary>
	internal unsafe static yi* wny(yi* a, yi* source)
	{
		xrf(*(int*)source - 16);
		kgv(*(int*)a - 16);
		*(int*)a = *(int*)source;
		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, dz.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, dz.__clr_placement_new_t placement)
	{
	}

	/// <summary>
	/// This parameter block keeps its database pointer at offset 0, like Dwf3dExportParams.
	/// </summary>
	internal unsafe static OdRxObject* woc(DwExportParams* a)
	{
		return *(OdRxObject**)a;
	}

	internal unsafe static void wod(DwExportParams* a, OdRxObject* pDb)
	{
		*(OdRxObject**)a = pDb;
	}

	/// <summary>
	/// The file name is at offset 4. Offsets 8 to 15 are not touched by the accessors here.
	/// </summary>
	internal unsafe static void woe(DwExportParams* a, OdString* sDwfFileName)
	{
		qwq((OdString*)((long)a + 4L), sDwfFileName);
	}

	internal unsafe static void wog(DwExportParams* a, int iValue)
	{
		*(int*)((long)a + 16L) = iValue;
	}

	internal unsafe static int woh(DwExportParams* a)
	{
		return *(int*)((long)a + 16L);
	}

	internal unsafe static void woi(DwExportParams* a, int iValue)
	{
		*(int*)((long)a + 20L) = iValue;
	}

	internal unsafe static int woj(DwExportParams* a)
	{
		return *(int*)((long)a + 20L);
	}

	internal unsafe static void wok(DwExportParams* a, DW_FORMAT value)
	{
		*(int*)((long)a + 24L) = (int)value;
	}

	internal unsafe static DW_FORMAT wol(DwExportParams* a)
	{
		return (DW_FORMAT)(*(int*)((long)a + 24L));
	}

	internal unsafe static void wom(DwExportParams* a, DwfVersion value)
	{
		*(int*)((long)a + 28L) = (int)value;
	}

	internal unsafe static DwfVersion won(DwExportParams* a)
	{
		return (DwfVersion)(*(int*)((long)a + 28L));
	}

	internal unsafe static void woo(DwExportParams* a, uint background)
	{
		*(int*)((long)a + 32L) = (int)background;
	}

	internal unsafe static uint wop(DwExportParams* a)
	{
		return *(uint*)((long)a + 32L);
	}

	/// <summary>
	/// Like wnr, only the pointer is stored, at offset 36.
	/// </summary>
	internal unsafe static void woq(DwExportParams* a, uint* pPalette)
	{
		*(uint**)((long)a + 36L) = pPalette;
	}

	internal unsafe static uint* wor(DwExportParams* a)
	{
		return *(uint**)((long)a + 36L);
	}

	/// <summary>
	/// Flags at offsets 40 to 47 are one byte each. The getters read the byte as sbyte and treat
	/// any nonzero value as true.
	/// </summary>
	internal unsafe static void wos(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 40L) = bFlag;
	}

	internal unsafe static bool wot(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 40L) != 0;
	}

	internal unsafe static void wou(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 41L) = bFlag;
	}

	internal unsafe static bool wov(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 41L) != 0;
	}

	internal unsafe static void wow(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 42L) = bFlag;
	}

	internal unsafe static bool wox(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 42L) != 0;
	}

	internal unsafe static void woy(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 43L) = bFlag;
	}

	internal unsafe static bool woz(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 43L) != 0;
	}

	internal unsafe static void wpa(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 44L) = bFlag;
	}

	internal unsafe static bool wpb(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 44L) != 0;
	}

	internal unsafe static void wpc(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 45L) = bFlag;
	}

	internal unsafe static bool wpd(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 45L) != 0;
	}

	internal unsafe static void wpe(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 46L) = bFlag;
	}

	internal unsafe static bool wpf(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 46L) != 0;
	}

	internal unsafe static void wpg(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 47L) = bFlag;
	}

	internal unsafe static bool wph(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 47L) != 0;
	}

	/// <summary>
	/// A 32-bit value at 52 and a 16-bit value at 56 follow the byte flags.
	/// </summary>
	internal unsafe static void wpi(DwExportParams* a, uint uValue)
	{
		*(int*)((long)a + 52L) = (int)uValue;
	}

	internal unsafe static uint wpj(DwExportParams* a)
	{
		return *(uint*)((long)a + 52L);
	}

	internal unsafe static void wpk(DwExportParams* a, ushort uValue)
	{
		*(ushort*)((long)a + 56L) = uValue;
	}

	internal unsafe static ushort wpl(DwExportParams* a)
	{
		return *(ushort*)((long)a + 56L);
	}

	/// <summary>
	/// The strings at offsets 60, 64, 68 and 72 are all assigned through qwq.
	/// </summary>
	internal unsafe static void wpm(DwExportParams* a, OdString* sPassword)
	{
		qwq((OdString*)((long)a + 60L), sPassword);
	}

	internal unsafe static void wpo(DwExportParams* a, OdString* sPublisher)
	{
		qwq((OdString*)((long)a + 64L), sPublisher);
	}

	internal unsafe static void wpq(DwExportParams* a, OdString* sWideComments)
	{
		qwq((OdString*)((long)a + 68L), sWideComments);
	}

	internal unsafe static void wps(DwExportParams* a, OdString* sSourceProductName)
	{
		qwq((OdString*)((long)a + 72L), sSourceProductName);
	}

	/// <summary>
	/// Returns the address of the embedded page array at offset 76, not a copy. Its elements are
	/// the 76-byte records that wqi reaches.
	/// </summary>
	internal unsafe static dds* wpu(DwExportParams* a)
	{
		return (dds*)((long)a + 76L);
	}

	internal unsafe static void wpv(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 80L) = bFlag;
	}

	internal unsafe static bool wpw(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 80L) != 0;
	}

	internal unsafe static void wpx(DwExportParams* a, bool bFlag)
	{
		*(bool*)((long)a + 81L) = bFlag;
	}

	internal unsafe static bool wpy(DwExportParams* a)
	{
		return *(sbyte*)((long)a + 81L) != 0;
	}

	/// <summary>
	/// Runs wob, then frees the 96-byte block only if bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* wpz(DwExportParams* a, uint flags)
	{
		wob(a);
		if ((flags & 1u) != 0)
		{
			delete(a, 96u);
		}
		return a;
	}

	/// <summary>
	/// Passes the page array's header, found 16 bytes before its data, to wqg.
	/// </summary>
	internal unsafe static void wqa(dds* a)
	{
		wqg(*(int*)a - 16);
	}

	internal unsafe static void wqf(dds.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	internal unsafe static DwfPageData* wqi(dds.Buffer* a)
	{
		return (DwfPageData*)((long)a + 16L);
	}

	/// <summary>
	/// Reports whether xre gives more than 1 for this array's header.
	/// </summary>
	internal unsafe static bool wqj(dds* a)
	{
		return xre(*(int*)a - 16) > 1;
	}

	internal unsafe static dds.Buffer* wqk(dds* a)
	{
		return (dds.Buffer*)(*(int*)a - 16);
	}

	internal unsafe static void wqr(DwfPageData* pElement, DwfPageData* value)
	{
		wnb(pElement, value);
	}

	internal unsafe static void wqs(DwfPageData* pElement, DwfPageData* value)
	{
		wnb(pElement, value);
	}

	internal static bool wqv()
	{
		return false;
	}

	/// <summary>
	/// Cleans up elements from last to first. For 3 elements, wnz runs at byte offsets 152, 76 and
	/// then 0.
	/// </summary>
	internal unsafe static void wqw(DwfPageData* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			DwfPageData* ptr = (DwfPageData*)((long)objects + (int)(numObjects * 76u));
			do
			{
				numObjects--;
				ptr = (DwfPageData*)((long)ptr - 76L);
				wnz(ptr);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Copies front to back. The byte distance between the two arrays is computed once, and each
	/// step writes at source plus that distance, moving 76 bytes per element.
	/// </summary>
	internal unsafe static void wqx(DwfPageData* pDestination, DwfPageData* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((long)pDestination - (long)pSource);
			do
			{
				numElements--;
				wnb((DwfPageData*)(num + (long)pSource), pSource);
				pSource = (DwfPageData*)((long)pSource + 76L);
			}
			while (numElements != 0);
		}
	}

	internal unsafe static void wqy(DwfPageData* pObject)
	{
		wnz(pObject);
	}

	/// <summary>
	/// Cleans up the record with wnz, then frees its 76 bytes only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* wqz(DwfPageData* a, uint flags)
	{
		wnz(a);
		if ((flags & 1u) != 0)
		{
			delete(a, 76u);
		}
		return a;
	}

	internal unsafe static DwfPageData* wra(DwfPageData* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same front-to-back element copy as wqx, using wnb for each 76-byte record.
	/// </summary>
	internal unsafe static void wrb(dds* a, DwfPageData* dest, DwfPageData* source, uint len)
	{
		if (len != 0)
		{
			int num = (int)((long)dest - (long)source);
			do
			{
				len--;
				wnb((DwfPageData*)(num + (long)source), source);
				source = (DwfPageData*)((long)source + 76L);
			}
			while (len != 0);
		}
	}

	internal unsafe static void wrc(DwfPageData* pDestination, DwfPageData* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((long)pDestination - (long)pSource);
			do
			{
				numElements--;
				wnb((DwfPageData*)(num + (long)pSource), pSource);
				pSource = (DwfPageData*)((long)pSource + 76L);
			}
			while (numElements != 0);
		}
	}

	internal unsafe static void* @new(uint size, void* _Where, jr.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, jr.__clr_placement_new_t placement)
	{
	}

	internal unsafe static OdDwfImportModule* wre(ddv* a)
	{
		return *(OdDwfImportModule**)a;
	}

	/// <summary>
	/// Zeroes the held pointer, then hands the source's first int to wrl.
	/// </summary>
	internal unsafe static ddv* wrg(ddv* a, OdBaseObjectPtr* pObject)
	{
		*(int*)a = 0;
		wrl(a, *(int*)pObject);
		return a;
	}

	internal unsafe static OdDwfImport* wrh(ddu* a)
	{
		return *(OdDwfImport**)a;
	}

	internal unsafe static void* @new(uint size, void* _Where, px.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Releases the string at offset 0, then frees the 16-byte record only when bit 0 of flags is
	/// set.
	/// </summary>
	internal unsafe static void* wro(ImageResource* a, uint flags)
	{
		xqe((OdString*)a);
		if ((flags & 1u) != 0)
		{
			delete(a, 16u);
		}
		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, ho.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Calls wrt with the index and wqq on the array before taking the address. The element is then
	/// found at data + index × 76, so index 2 gives data + 152.
	/// </summary>
	internal unsafe static DwfPageData* wrs(dds* a, uint index)
	{
		wrt(a, index);
		wqq(a);
		return (DwfPageData*)((int)(index * 76u) + *(int*)a);
	}

	internal unsafe static void* @new(uint size, void* _Where, ra.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, ra.__clr_placement_new_t placement)
	{
	}

	internal unsafe static TD_STL_EXPORT.STLModule* wrv(ddx* a)
	{
		return *(TD_STL_EXPORT.STLModule**)a;
	}

	/// <summary>
	/// Passes the object pointer itself to wso, unlike the forms that pass the source's first int.
	/// </summary>
	internal unsafe static ddx* wrx(ddx* a, OdRxObject* pObject)
	{
		*(int*)a = 0;
		wso(a, pObject);
		return a;
	}

	internal unsafe static OdDwfExport* wry(ddy* a)
	{
		return *(OdDwfExport**)a;
	}

	internal unsafe static DwfExportModule* wsa(ddz* a)
	{
		return *(DwfExportModule**)a;
	}

	internal unsafe static ddz* wsc(ddz* a, OdBaseObjectPtr* pObject)
	{
		*(int*)a = 0;
		wsr(a, *(int*)pObject);
		return a;
	}

	internal unsafe static PdfExportModule* wsd(dea* a)
	{
		return *(PdfExportModule**)a;
	}

	internal unsafe static dea* wsf(dea* a, OdBaseObjectPtr* pObject)
	{
		*(int*)a = 0;
		wst(a, *(int*)pObject);
		return a;
	}

	internal unsafe static OdPdfExport* wsg(deb* a)
	{
		return *(OdPdfExport**)a;
	}

	internal unsafe static OdRxRasterServices* wsi(ddp* a)
	{
		return *(OdRxRasterServices**)a;
	}

	internal unsafe static OdRxRasterServices* wsj(ddp* a)
	{
		return *(OdRxRasterServices**)a;
	}

	internal unsafe static ddp* wsl(ddp* a, OdBaseObjectPtr* pObject)
	{
		*(int*)a = 0;
		wsw(a, *(int*)pObject);
		return a;
	}

	internal unsafe static OdGiRasterImage* wsm(aah* a)
	{
		return *(OdGiRasterImage**)a;
	}

	internal unsafe static aah* kjw(aah* a, OdRxObjectPtr* pObject)
	{
		*(int*)a = 0;
		wsx(a, *(int*)pObject);
		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, cq.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, cq.__clr_placement_new_t placement)
	{
	}

	/// <summary>
	/// Any nonzero PRC setting clears the bit worth 128 in the flags word at 52 and writes 17 into
	/// the version slot at 4, the slot wto sets. Zero leaves both unchanged, and the setting is
	/// stored at 104 in either case.
	/// </summary>
	internal unsafe static void wtc(PDFExportParams* a, PDFExportParams.PRCSupport flags)
	{
		if (flags != 0)
		{
			*(int*)((long)a + 52L) &= -129;
			*(int*)((long)a + 4L) = 17;
		}
		*(int*)((long)a + 104L) = (int)flags;
	}

	internal unsafe static PDFExportParams.PRCSupport wtd(PDFExportParams* a)
	{
		return (PDFExportParams.PRCSupport)(*(int*)((long)a + 104L));
	}

	/// <summary>
	/// Reads the raw pointer at offset 112. wtf assigns that same slot through kmm.
	/// </summary>
	internal unsafe static OdPrcContextForPdfExport* wte(PDFExportParams* a)
	{
		return *(OdPrcContextForPdfExport**)((long)a + 112L);
	}

	internal unsafe static void wtf(PDFExportParams* a, OdRxObject* pContext)
	{
		kmm((OdRxObjectPtr*)((long)a + 112L), pContext);
	}

	internal unsafe static bool wtg(PDFExportParams* a)
	{
		return *(sbyte*)((long)a + 116L) != 0;
	}

	/// <summary>
	/// Returns the stored value whether or not the flag byte at 116 is set. wtg tells whether wti
	/// was called after the last wtj.
	/// </summary>
	internal unsafe static uint wth(PDFExportParams* a)
	{
		return *(uint*)((long)a + 120L);
	}

	/// <summary>
	/// Sets the flag byte and the value together, so wtg and wth stay consistent.
	/// </summary>
	internal unsafe static void wti(PDFExportParams* a, uint bacgr)
	{
		*(sbyte*)((long)a + 116L) = 1;
		*(int*)((long)a + 120L) = (int)bacgr;
	}

	internal unsafe static void wtj(PDFExportParams* a)
	{
		*(sbyte*)((long)a + 116L) = 0;
	}

	/// <summary>
	/// Bit value 4 of the word at 108 marks a level as present, and the low two bits hold it. For 6
	/// it writes 2 and returns true; for 3 it returns false and leaves compressionLev untouched.
	/// </summary>
	internal unsafe static bool wtk(PDFExportParams* a, PDF3D_ENUMS.PRCCompressionLevel* compressionLev)
	{
		uint num = *(uint*)((long)a + 108L);
		if ((num & 4u) != 0)
		{
			*(int*)compressionLev = (int)num & 3;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Tests the bit worth 8 in the same word at 108.
	/// </summary>
	internal unsafe static bool wtl(PDFExportParams* a)
	{
		return ((uint)(*(int*)((long)a + 108L) >> 3) & 1u) != 0;
	}

	internal unsafe static void wtm(PDFExportParams* a, OdRxObject* pDb)
	{
		*(OdRxObject**)a = pDb;
	}

	internal unsafe static OdRxObject* wtn(PDFExportParams* a)
	{
		return *(OdRxObject**)a;
	}

	internal unsafe static void wto(PDFExportParams* a, PDFExportParams.PDFExportVersions version)
	{
		*(int*)((long)a + 4L) = (int)version;
	}

	internal unsafe static PDFExportParams.PDFExportVersions wtp(PDFExportParams* a)
	{
		return (PDFExportParams.PDFExportVersions)(*(int*)((long)a + 4L));
	}

	/// <summary>
	/// Passes the address of the field at offset 8 and the first int of output to rdk.
	/// </summary>
	internal unsafe static void wtq(PDFExportParams* a, vw* output)
	{
		rdk((vw*)((long)a + 8L), *(int*)output);
	}

	/// <summary>
	/// Overwrites the whole flags word, including the bit that wtc clears.
	/// </summary>
	internal unsafe static void wtr(PDFExportParams* a, PDFExportParams.PDFExportFlags flags)
	{
		*(int*)((long)a + 52L) = (int)flags;
	}
}
