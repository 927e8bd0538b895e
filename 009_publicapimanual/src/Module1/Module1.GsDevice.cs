internal partial class Module1
{
	/// <summary>
	/// Returns true when the byte at offset 3 of the transparency value is 1. On a little-endian
	/// target that byte is the top byte of the 32-bit word that wcu and wcv test.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wcs(OdCmTransparency* a)
	{
		return *(byte*)((nint)a + 3) == 1;
	}

	/// <summary>
	/// Same test as wcs, but against 0.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wct(OdCmTransparency* a)
	{
		return *(byte*)((nint)a + 3) == 0;
	}

	/// <summary>
	/// Reads the whole 32-bit word and requires both a top byte of 2 and a low byte of 0. Any other
	/// low byte, including 255, gives false.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wcu(OdCmTransparency* a)
	{
		uint num = *(uint*)a;
		return num >> 24 == 2 && (byte)num == 0;
	}

	/// <summary>
	/// Same top-byte test as wcu, but requires a low byte of 255. For a given value, at most one of
	/// wcu and wcv can be true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wcv(OdCmTransparency* a)
	{
		uint num = *(uint*)a;
		return num >> 24 == 2 && (byte)num == byte.MaxValue;
	}

	/// <summary>
	/// Returns the raw 32-bit word with no decoding, so callers see the same bits that wcs through
	/// wcv test.
	/// </summary>
	internal unsafe static uint wcw(OdCmTransparency* a)
	{
		return *(uint*)a;
	}

	internal unsafe static void* @new(uint size, void* _Where, cd.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Stores a derived value in the first int of a. A growLength of 0 is replaced by 8 before oqa
	/// is called. The stored value is oqa's result plus 16.
	/// </summary>
	internal unsafe static ael* ojr(ael* a, uint physicalLength, int growLength)
	{
		*(int*)a = 0;
		growLength = ((growLength != 0) ? growLength : 8);
		*(int*)a = (int)oqa(physicalLength, growLength) + 16;
		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, jq.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Same steps as ojr, except the size comes from oqe.
	/// </summary>
	internal unsafe static bke* oiu(bke* a, uint physicalLength, int growLength)
	{
		*(int*)a = 0;
		growLength = ((growLength != 0) ? growLength : 8);
		*(int*)a = (int)oqe(physicalLength, growLength) + 16;
		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, ns.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* where, ns.__clr_placement_new_t placement)
	{
	}

	/// <summary>
	/// Builds a point at the origin. X is at offset 0 and Y at offset 4.
	/// </summary>
	internal unsafe static OdGsDCPoint* wdd(OdGsDCPoint* a)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		return a;
	}

	internal unsafe static OdGsDCPoint* wdd(OdGsDCPoint* a, int xx, int yy)
	{
		*(int*)a = xx;
		*(int*)((nint)a + 4) = yy;
		return a;
	}

	/// <summary>
	/// Zeroes all four ints of the rectangle.
	/// </summary>
	internal unsafe static OdGsDCRect* wde(OdGsDCRect* a)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		*(int*)((nint)a + 8 + 4) = 0;
		return a;
	}

	/// <summary>
	/// The parameters come in xMin, xMax, yMin, yMax order, but the fields are stored as xMin,
	/// yMin, xMax, yMax. That makes offsets 0 and 4 the minimum corner and offsets 8 and 12 the
	/// maximum corner, which is the layout the conversions below read.
	/// </summary>
	internal unsafe static OdGsDCRect* wde(OdGsDCRect* a, int xMin, int xMax, int yMin, int yMax)
	{
		*(int*)a = xMin;
		*(int*)((nint)a + 4) = yMin;
		*(int*)((nint)a + 8) = xMax;
		*(int*)((nint)a + 8 + 4) = yMax;
		return a;
	}

	/// <summary>
	/// Double-precision form of wde: four zeroed doubles at 8-byte steps.
	/// </summary>
	internal unsafe static OdGsDCRectDouble* wdf(OdGsDCRectDouble* a)
	{
		*(double*)a = 0.0;
		*(double*)((nint)a + 8) = 0.0;
		*(double*)((nint)a + 16) = 0.0;
		*(double*)((nint)a + 16 + 8) = 0.0;
		return a;
	}

	/// <summary>
	/// Same reordering as the int form: min X, min Y, max X, max Y at offsets 0, 8, 16 and 24.
	/// </summary>
	internal unsafe static OdGsDCRectDouble* wdf(OdGsDCRectDouble* a, double xMin, double xMax, double yMin, double yMax)
	{
		*(double*)a = xMin;
		*(double*)((nint)a + 8) = yMin;
		*(double*)((nint)a + 16) = xMax;
		*(double*)((nint)a + 16 + 8) = yMax;
		return a;
	}

	/// <summary>
	/// Each OdMgDevice method here reaches its managed Device through wej on the handle slot at
	/// offset 4. This one returns the native object behind that Device's UserGiContext.
	/// </summary>
	internal unsafe static OdGiContext* wdh(Teigha.GraphicsSystem.OdMgDevice* a)
	{
		return wej((dbz*)((nint)a + 4)).UserGiContext.GetImpObj();
	}

	/// <summary>
	/// Wraps the native context pointer with RXObject.Create and assigns it to the managed Device.
	/// </summary>
	internal unsafe static void wdi(Teigha.GraphicsSystem.OdMgDevice* a, OdGiContext* pUserGiContext)
	{
		wej((dbz*)((nint)a + 4)).UserGiContext = (Teigha.GraphicsInterface.Context)Teigha.Runtime.RXObject.Create((OdRxObject*)pUserGiContext);
	}

	internal unsafe static void wdj(Teigha.GraphicsSystem.OdMgDevice* a)
	{
		wej((dbz*)((nint)a + 4)).Invalidate();
	}

	/// <summary>
	/// Converts min/max corners into a System.Drawing.Rectangle of position plus size. For example,
	/// min (10,20) and max (110,70) become Rectangle(10, 20, 100, 50).
	/// </summary>
	internal unsafe static void wdj(Teigha.GraphicsSystem.OdMgDevice* a, OdGsDCRect* screenRect)
	{
		int top = *(int*)((nint)screenRect + 4);
		int left = *(int*)screenRect;
		System.Drawing.Rectangle invalidatedRect = new System.Drawing.Rectangle(left, top, *(int*)((nint)screenRect + 8) - left, *(int*)((nint)screenRect + 12) - top);
		wej((dbz*)((nint)a + 4)).Invalidate(invalidatedRect);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wdk(Teigha.GraphicsSystem.OdMgDevice* a)
	{
		return wej((dbz*)((nint)a + 4)).IsValid;
	}

	/// <summary>
	/// A null rectangle asks the managed device to update everything.
	/// </summary>
	internal unsafe static void wdl(Teigha.GraphicsSystem.OdMgDevice* a, OdGsDCRect* pUpdatedRect)
	{
		if (pUpdatedRect == null)
		{
			wej((dbz*)((nint)a + 4)).Update();
			return;
		}
		// Otherwise the rectangle goes through the same corner-to-size conversion as wdj.
		int top = *(int*)((nint)pUpdatedRect + 4);
		int left = *(int*)pUpdatedRect;
		System.Drawing.Rectangle pUpdatedRect2 = new System.Drawing.Rectangle(left, top, *(int*)((nint)pUpdatedRect + 8) - left, *(int*)((nint)pUpdatedRect + 12) - top);
		wej((dbz*)((nint)a + 4)).Update(pUpdatedRect2);
	}

	internal unsafe static void wdm(Teigha.GraphicsSystem.OdMgDevice* a, OdGsDCRect* outputRect)
	{
		int top = *(int*)((nint)outputRect + 4);
		int left = *(int*)outputRect;
		System.Drawing.Rectangle outputRect2 = new System.Drawing.Rectangle(left, top, *(int*)((nint)outputRect + 8) - left, *(int*)((nint)outputRect + 12) - top);
		wej((dbz*)((nint)a + 4)).OnSize(outputRect2);
	}

	/// <summary>
	/// Passes the four doubles straight into Extents2d as min X, min Y, max X, max Y, with no
	/// conversion to width and height.
	/// </summary>
	internal unsafe static void wdm(Teigha.GraphicsSystem.OdMgDevice* a, OdGsDCRectDouble* outputRect)
	{
		Teigha.DatabaseServices.Extents2d outputRect2 = new Teigha.DatabaseServices.Extents2d(*(double*)outputRect, *(double*)((nint)outputRect + 8), *(double*)((nint)outputRect + 16), *(double*)((nint)outputRect + 24));
		wej((dbz*)((nint)a + 4)).OnSize(outputRect2);
	}

	internal unsafe static void wdo(Teigha.GraphicsSystem.OdMgDevice* a)
	{
		wej((dbz*)((nint)a + 4)).OnRealizeForegroundPalette();
	}

	internal unsafe static void wdp(Teigha.GraphicsSystem.OdMgDevice* a)
	{
		wej((dbz*)((nint)a + 4)).OnRealizeBackgroundPalette();
	}

	internal unsafe static void wdq(Teigha.GraphicsSystem.OdMgDevice* a, int bitsPerPixel, int xPixels, int yPixels)
	{
		wej((dbz*)((nint)a + 4)).OnDisplayChange(bitsPerPixel, xPixels, yPixels);
	}

	/// <summary>
	/// Each native view pointer is wrapped with RXObject.Create before it reaches the managed
	/// device.
	/// </summary>
	internal unsafe static void wds(Teigha.GraphicsSystem.OdMgDevice* a, OdGsView* pView)
	{
		wej((dbz*)((nint)a + 4)).Add((Teigha.GraphicsSystem.View)Teigha.Runtime.RXObject.Create((OdRxObject*)pView));
	}

	internal unsafe static void wdt(Teigha.GraphicsSystem.OdMgDevice* a, int viewIndex, OdGsView* pView)
	{
		wej((dbz*)((nint)a + 4)).InsertView(viewIndex, (Teigha.GraphicsSystem.View)Teigha.Runtime.RXObject.Create((OdRxObject*)pView));
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wdv(Teigha.GraphicsSystem.OdMgDevice* a, OdGsView* pView)
	{
		return wej((dbz*)((nint)a + 4)).Erase((Teigha.GraphicsSystem.View)Teigha.Runtime.RXObject.Create((OdRxObject*)pView));
	}

	/// <summary>
	/// Removes the view by position rather than by object; the managed device's bool result is
	/// returned unchanged.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wdv(Teigha.GraphicsSystem.OdMgDevice* a, int viewIndex)
	{
		return wej((dbz*)((nint)a + 4)).Erase(viewIndex);
	}

	internal unsafe static void wdw(Teigha.GraphicsSystem.OdMgDevice* a)
	{
		wej((dbz*)((nint)a + 4)).EraseAll();
	}

	internal unsafe static int wdx(Teigha.GraphicsSystem.OdMgDevice* a)
	{
		return wej((dbz*)((nint)a + 4)).NumViews;
	}

	/// <summary>
	/// Goes the other way from wds: unwraps the managed view at the index back to its native
	/// pointer.
	/// </summary>
	internal unsafe static OdGsView* wdy(Teigha.GraphicsSystem.OdMgDevice* a, int viewIndex)
	{
		return wej((dbz*)((nint)a + 4)).ViewAt(viewIndex).GetImpObj();
	}

	/// <summary>
	/// Unpacks a 32-bit color as alpha in bits 24–31, red in bits 0–7, green in bits 8–15 and blue
	/// in bits 16–23. For example, 0x80FF0000 gives alpha 0x80, red 0, green 0 and blue 0xFF.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wdz(Teigha.GraphicsSystem.OdMgDevice* a, uint c)
	{
		try
		{
			System.Drawing.Color color = System.Drawing.Color.FromArgb((int)(byte)(c >> 24), (int)(byte)c, (int)(byte)(c >> 8), (int)(byte)(c >> 16));
			wej((dbz*)((nint)a + 4)).BackgroundColor = color;
			return true;
		}
		catch (Teigha.Runtime.Exception)
		{
			// Only Teigha runtime exceptions become a false result; any other exception thrown by
			// the setter still propagates.
			return false;
		}
	}

	/// <summary>
	/// Packs the color back using the same byte layout that wdz reads, so a value set through wdz
	/// comes back with the same bits.
	/// </summary>
	internal unsafe static uint wea(Teigha.GraphicsSystem.OdMgDevice* a)
	{
		System.Drawing.Color backgroundColor = wej((dbz*)((nint)a + 4)).BackgroundColor;
		return (uint)((backgroundColor.R | backgroundColor.G << 8) | backgroundColor.B << 16 | (backgroundColor.A << 24));
	}

	/// <summary>
	/// Converts each palette entry with the same channel layout as wdz. A numColors of 0 passes an
	/// empty array, and a negative count makes the array allocation throw.
	/// </summary>
	internal unsafe static void web(Teigha.GraphicsSystem.OdMgDevice* a, uint* logicalPalette, int numColors)
	{
		System.Drawing.Color[] array = new System.Drawing.Color[numColors];
		for (int i = 0; i < numColors; i++)
		{
			uint num = *(logicalPalette + i);
			System.Drawing.Color color = System.Drawing.Color.FromArgb((int)(byte)(num >> 24), (int)(byte)num, (int)(byte)(num >> 8), (int)(byte)(num >> 16));
			array[i] = color;
		}
		wej((dbz*)((nint)a + 4)).SetLogicalPalette(array);
	}

	internal unsafe static void wed(Teigha.GraphicsSystem.OdMgDevice* a, aah* source, OdGsDCRect* rect)
	{
	}

	/// <summary>
	/// Returns the object pointer held in the first field of the holder.
	/// </summary>
	internal unsafe static Teigha.GraphicsSystem.OdMgDevice* wee(dbx* a)
	{
		return *(Teigha.GraphicsSystem.OdMgDevice**)a;
	}

	/// <summary>
	/// The reference counter sits 12 bytes into the object; this returns xre's result for it.
	/// </summary>
	internal unsafe static int weg(dby* a)
	{
		return xre((OdRefCounter*)((nint)a + 12));
	}

	internal unsafe static void wei(dby* a)
	{
		xrf((OdRefCounter*)((nint)a + 12));
	}

	/// <summary>
	/// The first field of a holds a GCHandle in IntPtr form, and its Target is cast to Device. A
	/// target of another type throws on the cast, and a null target returns null.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal unsafe static Teigha.GraphicsSystem.Device wej(dbz* a)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		return (Teigha.GraphicsSystem.Device)g.Target;
	}

	internal unsafe static OdGsModel* wel(anw* a)
	{
		return *(OdGsModel**)a;
	}

	internal unsafe static OdRxDictionary* admx(yd* a)
	{
		return *(OdRxDictionary**)a;
	}

	internal unsafe static OdGsView* weo(ve* a)
	{
		return *(OdGsView**)a;
	}

	/// <summary>
	/// Stores the pointer in the holder's first field; mod is not read.
	/// </summary>
	internal unsafe static dbx* wex(dbx* a, Teigha.GraphicsSystem.OdMgDevice* pObject, OdRxObjMod mod)
	{
		*(Teigha.GraphicsSystem.OdMgDevice**)a = pObject;
		return a;
	}

	internal unsafe static void wey(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Forwards to wff after reinterpreting the pointer as an OdMgDevice.
	/// </summary>
	internal unsafe static void wfc(dby* a)
	{
		wff((Teigha.GraphicsSystem.OdMgDevice*)a);
	}

	internal unsafe static void wfi(OdGsDevice* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void wfk(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// The handle is read from the slot and freed before the slot's first int is cleared. Handles
	/// follow the order wfm (allocate with no target), a setter such as wgc or wkg, getters, then
	/// this free.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static void wfl(dbz* a)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		g.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// Allocates a GCHandle whose target is null and stores its IntPtr form in the slot. A getter
	/// used before a target is assigned therefore returns null.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal unsafe static dbz* wfm(dbz* a)
	{
		*(System.IntPtr*)a = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, le.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Reactor callbacks reach the managed GsModule through the handle at offset 8 and raise its
	/// event with the wrapped native view.
	/// </summary>
	internal unsafe static void wfo(Teigha.GraphicsSystem.OdMgGsReactor* a, OdGsView* pView)
	{
		wgb((dcz*)((nint)a + 8)).FireViewWasCreated(new Teigha.GraphicsSystem.ViewEventArgs((Teigha.GraphicsSystem.View)Teigha.Runtime.RXObject.Create((OdRxObject*)pView)));
	}

	internal unsafe static void wfp(Teigha.GraphicsSystem.OdMgGsReactor* a, OdGsView* pView)
	{
		wgb((dcz*)((nint)a + 8)).FireViewToBeDestroyed(new Teigha.GraphicsSystem.ViewEventArgs((Teigha.GraphicsSystem.View)Teigha.Runtime.RXObject.Create((OdRxObject*)pView)));
	}

	/// <summary>
	/// Same route as wfo, but wraps the native module for the unload event.
	/// </summary>
	internal unsafe static void wfq(Teigha.GraphicsSystem.OdMgGsReactor* a, OdGsModule* pModule)
	{
		wgb((dcz*)((nint)a + 8)).FireGsToBeUnloaded(new Teigha.GraphicsSystem.ModuleEventArgs((Teigha.GraphicsSystem.GsModule)Teigha.Runtime.RXObject.Create((OdRxObject*)pModule)));
	}

	internal unsafe static void wfu(OdGsReactor* a)
	{
		xri((OdRxObject*)a);
	}

	/// <summary>
	/// Takes the stored reactor pointer and clears the slot's first int, so the holder no longer
	/// refers to it after this call.
	/// </summary>
	internal unsafe static Teigha.GraphicsSystem.OdMgGsReactor* wfw(dcx* a)
	{
		Teigha.GraphicsSystem.OdMgGsReactor* result = *(Teigha.GraphicsSystem.OdMgGsReactor**)a;
		*(int*)a = 0;
		return result;
	}

	internal unsafe static int wfy(dcy* a)
	{
		return xre((OdRefCounter*)((nint)a + 12));
	}

	internal unsafe static void wga(dcy* a)
	{
		xrf((OdRefCounter*)((nint)a + 12));
	}

	/// <summary>
	/// Same handle lookup as wej, with the target cast to GsModule.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal unsafe static Teigha.GraphicsSystem.GsModule wgb(dcz* a)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		return (Teigha.GraphicsSystem.GsModule)g.Target;
	}

	/// <summary>
	/// Replaces the target of an existing handle without allocating a new one. The slot must
	/// already hold a handle, for example from wge.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static dcz* wgc(dcz* a, Teigha.GraphicsSystem.GsModule t)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		g.Target = t;
		return a;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static void wgd(dcz* a)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		g.Free();
		*(int*)a = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal unsafe static dcz* wge(dcz* a)
	{
		*(System.IntPtr*)a = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
		return a;
	}

	internal unsafe static OdGsDevice* wgf(vb* a)
	{
		return *(OdGsDevice**)a;
	}

	internal unsafe static dcx* wgi(dcx* a, Teigha.GraphicsSystem.OdMgGsReactor* pObject, OdRxObjMod mod)
	{
		*(Teigha.GraphicsSystem.OdMgGsReactor**)a = pObject;
		return a;
	}

	internal unsafe static void wgj(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void wgo(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void* @new(uint size, void* _Where, gq.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Copy assignment for the iterator: copies its two 32-bit fields.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static ViewRefs.const_iterator* wgp(ViewRefs.const_iterator* a, ViewRefs.const_iterator* c)
	{
		*(int*)a = *(int*)c;
		*(int*)((nint)a + 4) = *(int*)((nint)c + 4);
		return a;
	}

	/// <summary>
	/// The stored pointer points at the element data, and the buffer header begins 16 bytes before
	/// it. That header is what wgz receives.
	/// </summary>
	internal unsafe static void wgt(dde* a)
	{
		wgz((dde.Buffer*)(*(nint*)a - 16));
	}

	/// <summary>
	/// Copies the buffer pointer from source into a and passes source's header to xrf. a's previous
	/// buffer is not touched here.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static dde* wgu(dde* a, dde* source)
	{
		dde.Buffer* ptr;
		*(int*)a = (int)(ptr = *(dde.Buffer**)source);
		xrf((OdRefCounter*)((nint)ptr - 16));
		return a;
	}

	internal unsafe static OdGsLayoutHelper* wgv(anp* a)
	{
		return *(OdGsLayoutHelper**)a;
	}

	internal unsafe static OdGiDrawable* wgx(vz* a)
	{
		return *(OdGiDrawable**)a;
	}

	internal unsafe static void wgy(dde.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	/// <summary>
	/// Element data starts 16 bytes past the buffer header. For example, a header at 0x1000 puts
	/// the first ViewProps at 0x1010; whc performs the reverse step.
	/// </summary>
	internal unsafe static ViewProps* whb(dde.Buffer* a)
	{
		return (ViewProps*)((nint)a + 16);
	}

	internal unsafe static dde.Buffer* whc(dde* a)
	{
		return (dde.Buffer*)(*(nint*)a - 16);
	}

	internal unsafe static ViewProps* whd(dde* a)
	{
		return *(ViewProps**)a;
	}

	/// <summary>
	/// Destroys elements from last to first. Each element is 368 bytes, so with two elements the
	/// pointer starts at objects + 736, and whi runs on objects + 368 and then on objects. A count
	/// of 0 does nothing.
	/// </summary>
	internal unsafe static void whe(ViewProps* objects, uint numObjects)
	{
		if (numObjects != 0)
		{
			ViewProps* ptr = (ViewProps*)((int)(numObjects * 368) + (nint)objects);
			do
			{
				numObjects--;
				whi(ptr = (ViewProps*)((nint)ptr - 368), 0u);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void whh(ViewProps* pObject)
	{
		whi(pObject, 0u);
	}

	internal unsafe static void* @new(uint size, void* _Where, af.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static void* @new(uint size, void* _Where, bd.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Default page parameters: 210 and 297 in the first two doubles and 0 in the other four.
	/// </summary>
	internal unsafe static OdGsPageParams* whl(OdGsPageParams* a)
	{
		*(double*)a = 210.0;
		*(double*)((nint)a + 8) = 297.0;
		*(double*)((nint)a + 16) = 0.0;
		*(double*)((nint)a + 24) = 0.0;
		*(double*)((nint)a + 32) = 0.0;
		*(double*)((nint)a + 40) = 0.0;
		return a;
	}

	internal unsafe static void whm(OdGsPageParams* a)
	{
	}

	/// <summary>
	/// Copy constructor; all six doubles are copied by whn.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static OdGsPageParams* whl(OdGsPageParams* a, OdGsPageParams* data)
	{
		whn(a, data);
		return a;
	}

	internal unsafe static OdGsPageParams* whn(OdGsPageParams* a, OdGsPageParams* from)
	{
		*(double*)a = *(double*)from;
		*(double*)((nint)a + 8) = *(double*)((nint)from + 8);
		*(double*)((nint)a + 16) = *(double*)((nint)from + 16);
		*(double*)((nint)a + 24) = *(double*)((nint)from + 24);
		*(double*)((nint)a + 32) = *(double*)((nint)from + 32);
		*(double*)((nint)a + 40) = *(double*)((nint)from + 40);
		return a;
	}

	/// <summary>
	/// Getters who through wht return the six doubles at offsets 0, 8, 16, 24, 32 and 40, in that
	/// order.
	/// </summary>
	internal unsafe static double who(OdGsPageParams* a)
	{
		return *(double*)a;
	}

	internal unsafe static double whp(OdGsPageParams* a)
	{
		return *(double*)((nint)a + 8);
	}

	internal unsafe static double whq(OdGsPageParams* a)
	{
		return *(double*)((nint)a + 16);
	}

	internal unsafe static double whr(OdGsPageParams* a)
	{
		return *(double*)((nint)a + 24);
	}

	internal unsafe static double whs(OdGsPageParams* a)
	{
		return *(double*)((nint)a + 32);
	}

	internal unsafe static double wht(OdGsPageParams* a)
	{
		return *(double*)((nint)a + 40);
	}

	/// <summary>
	/// Multiplies all six fields by dScale only when dScale exceeds 1e-8. Zero, negative or tiny
	/// factors leave the values unchanged, while a factor of 2 turns 210 into 420.
	/// </summary>
	internal unsafe static void whv(OdGsPageParams* a, double dScale)
	{
		if (dScale > 1E-08)
		{
			*(double*)a = *(double*)a * dScale;
			*(double*)((nint)a + 8) = dScale * *(double*)((nint)a + 8);
			*(double*)((nint)a + 16) = dScale * *(double*)((nint)a + 16);
			*(double*)((nint)a + 24) = dScale * *(double*)((nint)a + 24);
			*(double*)((nint)a + 32) = dScale * *(double*)((nint)a + 32);
			*(double*)((nint)a + 40) = dScale * *(double*)((nint)a + 40);
		}
	}

	/// <summary>
	/// Bit 0 of flags chooses whether the 48-byte object's storage is released. The pointer is
	/// returned either way.
	/// </summary>
	internal unsafe static void* whw(OdGsPageParams* a, uint flags)
	{
		if ((flags & 1) != 0)
		{
			delete(a, 48u);
		}
		return a;
	}

	internal unsafe static void* @new(uint size, void* _Where, ky.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Calls wie with the index and then wif before handing out the element address. (index*48)/48
	/// reduces to index, and adding it to a typed pointer steps by whole elements, so index 3 lands
	/// 144 bytes past the data start.
	/// </summary>
	internal unsafe static OdGsPageParams* whz(ddh* a, uint index)
	{
		wie(a, index);
		wif(a);
		return *(OdGsPageParams**)a + (ulong)((ulong)index * 48uL) / 48uL;
	}

	/// <summary>
	/// The buffer header sits 16 bytes before the data pointer stored in the array.
	/// </summary>
	internal unsafe static ddh.Buffer* wib(ddh* a)
	{
		return (ddh.Buffer*)(*(nint*)a - 16);
	}

	/// <summary>
	/// True when the buffer's count is above 1, meaning another array also refers to it.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wig(ddh* a)
	{
		return xre((OdRefCounter*)(*(nint*)a - 16)) > 1;
	}

	internal unsafe static void wik(OdGsPageParams* pElement, OdGsPageParams* value)
	{
		whn(pElement, value);
	}

	internal unsafe static void wil(OdGsPageParams* pElement, OdGsPageParams* value)
	{
		whn(pElement, value);
	}

	/// <summary>
	/// Inverse of wib: the elements start 16 bytes after the header.
	/// </summary>
	internal unsafe static OdGsPageParams* wio(ddh.Buffer* a)
	{
		return (OdGsPageParams*)((nint)a + 16);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool wiq()
	{
		return false;
	}

	/// <summary>
	/// Copies front to back in 48-byte steps. Each destination is found by adding the fixed byte
	/// distance between the two starting pointers to the current source pointer. A count of 0
	/// copies nothing.
	/// </summary>
	internal unsafe static void wir(OdGsPageParams* pDestination, OdGsPageParams* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((nint)pDestination - (nint)pSource);
			do
			{
				numElements--;
				whn((OdGsPageParams*)((nint)num + (nint)pSource), pSource);
				pSource = (OdGsPageParams*)((nint)pSource + 48);
			}
			while (numElements != 0);
		}
	}

	internal unsafe static void wit(OdGsPageParams* objects, uint numObjects)
	{
	}

	internal unsafe static void wiu(OdGsPageParams* pObject)
	{
	}

	internal unsafe static OdGsPageParams* wiv(OdGsPageParams* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same front-to-back copy as wir, using a separate cursor; the array argument a is not read.
	/// </summary>
	internal unsafe static void wiw(ddh* a, OdGsPageParams* dest, OdGsPageParams* source, uint len)
	{
		uint num = len;
		OdGsPageParams* ptr = source;
		if (len != 0)
		{
			int num2 = (int)((nint)dest - (nint)source);
			do
			{
				num--;
				whn((OdGsPageParams*)((nint)num2 + (nint)ptr), ptr);
				ptr = (OdGsPageParams*)((nint)ptr + 48);
			}
			while (num != 0);
		}
	}

	/// <summary>
	/// Same loop as wir.
	/// </summary>
	internal unsafe static void wix(OdGsPageParams* pDestination, OdGsPageParams* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((nint)pDestination - (nint)pSource);
			do
			{
				numElements--;
				whn((OdGsPageParams*)((nint)num + (nint)pSource), pSource);
				pSource = (OdGsPageParams*)((nint)pSource + 48);
			}
			while (numElements != 0);
		}
	}

	internal unsafe static void* @new(uint size, void* _Where, et.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* where, et.__clr_placement_new_t placement)
	{
	}

	internal unsafe static void wja(OdRxIterator* a)
	{
		xri((OdRxObject*)a);
	}

	/// <summary>
	/// Returns a fixed value whatever path node or viewport is passed.
	/// </summary>
	internal unsafe static uint wjc(OdGsSelectionReactor* a, OdGiPathNode* pathNode, OdGiViewport* viewInfo)
	{
		return 2147483648u;
	}

	/// <summary>
	/// The IEnumerator is stored through the handle at offset 8. The first MoveNext result is then
	/// cached as a bool at offset 4, so an empty sequence leaves the flag false at once.
	/// </summary>
	internal unsafe static void wjg(Teigha.GraphicsSystem.EnumeratorConverter* a, System.Collections.IEnumerator pEnum)
	{
		Teigha.GraphicsSystem.EnumeratorConverter* p = (Teigha.GraphicsSystem.EnumeratorConverter*)((nint)a + 8);
		wkg((ddn*)p, pEnum);
		*(bool*)((nint)a + 4) = wkf((ddn*)p).MoveNext();
	}

	/// <summary>
	/// Reads the cached flag without advancing, so it can be checked repeatedly. wjg must have run
	/// first.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wjh(Teigha.GraphicsSystem.EnumeratorConverter* a)
	{
		return *(byte*)((nint)a + 4) != 0;
	}

	/// <summary>
	/// Advances the enumerator and overwrites the cached flag with the result; a later wjh sees the
	/// same answer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wji(Teigha.GraphicsSystem.EnumeratorConverter* a)
	{
		byte b = ((!wkf((ddn*)((nint)a + 8)).MoveNext()) ? ((byte)0) : ((byte)1));
		*(byte*)((nint)a + 4) = b;
		return b != 0;
	}

	/// <summary>
	/// Copies the native descriptor into the managed struct: three pointers at offsets 0, 4 and 8,
	/// then two flag words at 12 and 16. The managed reactor's answer is returned.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool wjl(Teigha.GraphicsSystem.OdMgSelectionReactor* a, OdGiDrawableDesc* pDrawableDesc)
	{
		Teigha.GraphicsSystem.DrawableDesc pDrawableDesc2 = default(Teigha.GraphicsSystem.DrawableDesc);
		System.IntPtr pParent = new System.IntPtr(*(void**)pDrawableDesc);
		pDrawableDesc2.pParent = pParent;
		System.IntPtr persistId = new System.IntPtr(*(void**)((nint)pDrawableDesc + 4));
		pDrawableDesc2.persistId = persistId;
		System.IntPtr pTransientDrawable = new System.IntPtr(*(void**)((nint)pDrawableDesc + 8));
		pDrawableDesc2.pTransientDrawable = pTransientDrawable;
		pDrawableDesc2.nDrawableFlags = (uint)(*(int*)((nint)pDrawableDesc + 12));
		pDrawableDesc2.nDrawableDescFlags = (uint)(*(int*)((nint)pDrawableDesc + 16));
		return wjq((ddj*)((nint)a + 4)).Selected(pDrawableDesc2);
	}

	/// <summary>
	/// Wraps both native pointers without handing them over (the false argument) and casts the
	/// managed result back to uint.
	/// </summary>
	internal unsafe static uint wjl(Teigha.GraphicsSystem.OdMgSelectionReactor* a, OdGiPathNode* pathNode, OdGiViewport* viewInfo)
	{
		System.IntPtr impObj = new System.IntPtr(viewInfo);
		System.IntPtr impObj2 = new System.IntPtr(pathNode);
		return (uint)wjq((ddj*)((nint)a + 4)).Selected(new Teigha.GraphicsInterface.PathNode(impObj2, false), new Teigha.GraphicsInterface.ImpViewport(impObj, false));
	}

	/// <summary>
	/// The same handle lifecycle as wfm, wgc and wfl applies here through wjt, wjr and wjs.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal unsafe static Teigha.GraphicsSystem.SelectionReactor wjq(ddj* a)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		return (Teigha.GraphicsSystem.SelectionReactor)g.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static ddj* wjr(ddj* a, Teigha.GraphicsSystem.SelectionReactor t)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		g.Target = t;
		return a;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static void wjs(ddj* a)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		g.Free();
		*(int*)a = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal unsafe static ddj* wjt(ddj* a)
	{
		*(System.IntPtr*)a = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
		return a;
	}

	/// <summary>
	/// Calls wkz with the index and then wla before returning the address of element index in the
	/// pointer array.
	/// </summary>
	internal unsafe static OdGsModel** wjx(ddk* a, uint index)
	{
		wkz(a, index);
		wla(a);
		return *(OdGsModel***)a + index;
	}

	internal unsafe static int wjz(ddl* a)
	{
		return xre((OdRefCounter*)((nint)a + 12));
	}

	internal unsafe static void wkb(ddl* a)
	{
		xrf((OdRefCounter*)((nint)a + 12));
	}

	internal unsafe static Teigha.GraphicsSystem.EnumeratorConverter* wkc(ddm* a)
	{
		return *(Teigha.GraphicsSystem.EnumeratorConverter**)a;
	}

	internal unsafe static Teigha.GraphicsSystem.EnumeratorConverter* wkd(ddm* a)
	{
		return *(Teigha.GraphicsSystem.EnumeratorConverter**)a;
	}

	/// <summary>
	/// The handle target is cast to IEnumerator; wjg and wji reach the enumerator only through
	/// this.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal unsafe static System.Collections.IEnumerator wkf(ddn* a)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		return (System.Collections.IEnumerator)g.Target;
	}

	/// <summary>
	/// Sets the handle's target to the enumerator; wjg relies on this before its first MoveNext.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal unsafe static ddn* wkg(ddn* a, System.Collections.IEnumerator t)
	{
		System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)a);
		g.Target = t;
		return a;
	}
}
