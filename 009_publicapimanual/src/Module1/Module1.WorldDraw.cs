/*
 * Connects native graphics callbacks to managed drawing objects. Each world-draw, viewport-context
 * or world-geometry callback gets a raw self pointer. It passes the address 4 bytes past self to a
 * lookup (ocd, ocj, okb or opf), and the result acts as the managed target. Native points,
 * vectors, matrices and parallel per-item arrays are copied into managed values and collections
 * before the matching managed method is called. Transform queries write their results back into a
 * buffer the caller supplies. The rest are element copy loops, placement-new and delete overloads,
 * pointer-slot getters and setters, reference-count forwarders, and release helpers that hand
 * memory to odrxFree.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Native release entry point used by every one-argument free helper below; it uses Cdecl while
	/// xri uses ThisCall.
	/// </summary>
	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.Cdecl, EntryPoint = "odrxFree", SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void odrxFree(void* p0);

	/// <summary>
	/// Called with a world-draw or world-geometry object viewed as an OdRxObject, from owg and oxt.
	/// </summary>
	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.ThisCall, EntryPoint = "xri", SetLastError = true), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void xri(OdRxObject *p0);

	/// <summary>
	/// Copies len 16-bit values from source to dest, front to back; self is not read. A len of zero
	/// copies nothing.
	/// </summary>
	internal unsafe static void otz(bkx* self, ushort* dest, ushort* source, uint len)
	{
		uint num = len;
		ushort* ptr = source;
		if (len != 0)
		{
			// Byte distance from source to dest, taken once, so each write goes to the current
			// source address plus this offset. It is held in 32 bits.
			int num2 = (int)((nint)dest - (nint)source);
			do
			{
				// Example: len 3 runs the body three times, with num going 2, 1, 0, and ptr
				// advancing 2 bytes each pass.
				num--;
				*(ushort*)((long)num2 + (long)ptr) = *ptr;
				ptr += 1;
			}
			while (num != 0);
		}
	}

	/// <summary>
	/// Does nothing with the pointer or the count.
	/// </summary>
	internal unsafe static void oud(int* pDestination, uint numElements)
	{
	}

	/// <summary>
	/// Stores pObject into the first word of self and returns self for chaining. The modifier is
	/// ignored and no reference count is touched.
	/// </summary>
	internal unsafe static bkm* ouf(bkm* self, Teigha.GraphicsInterface.OdMgViewportGeometry* pObject, OdRxObjMod modifier)
	{
		*(Teigha.GraphicsInterface.OdMgViewportGeometry**)self = pObject;
		return self;
	}

	/// <summary>
	/// Passes p to odrxFree. oui, ovo, ovp, oxf, oxq, ozq and pab have the same one-line body.
	/// </summary>
	internal unsafe static void oug(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void oui(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Same slot setter as ouf, for a polyline implementation pointer; the modifier is ignored.
	/// </summary>
	internal unsafe static bkq* ouk(bkq* self, Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* pObject, OdRxObjMod modifier)
	{
		*(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline**)self = pObject;
		return self;
	}

	/// <summary>
	/// Empty body; nothing is written to the destination.
	/// </summary>
	internal unsafe static void oun(OdCmTransparency* pDestination, uint numElements)
	{
	}

	/// <summary>
	/// Byte-wise copy with the same offset scheme as otz: each source byte is written at source
	/// plus the destination offset, moving forward.
	/// </summary>
	internal unsafe static void ouq(byte* pDestination, byte* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((nint)pDestination - (nint)pSource);
			do
			{
				numElements--;
				*(byte*)((long)num + (long)pSource) = *pSource;
				pSource++;
			}
			while (numElements != 0);
		}
	}

	/// <summary>
	/// 32-bit element copy. Example: source at 1000 and destination at 2000 give an offset of 1000,
	/// so the first write goes to 2000, and after pSource++ the next goes to 2004.
	/// </summary>
	internal unsafe static void our(int* pDestination, int* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((nint)pDestination - (nint)pSource);
			do
			{
				numElements--;
				*(int*)((long)num + (long)pSource) = *pSource;
				pSource++;
			}
			while (numElements != 0);
		}
	}

	/// <summary>
	/// Empty body; the colors at pDestination stay untouched.
	/// </summary>
	internal unsafe static void ouu(OdCmEntityColor* pDestination, uint numElements)
	{
	}

	/// <summary>
	/// 16-bit element copy with the same forward, offset-based pattern as ouq and our.
	/// </summary>
	internal unsafe static void ouw(ushort* pDestination, ushort* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			int num = (int)((nint)pDestination - (nint)pSource);
			do
			{
				numElements--;
				*(ushort*)((long)num + (long)pSource) = *pSource;
				pSource++;
			}
			while (numElements != 0);
		}
	}

	/// <summary>
	/// Copies one int from value into pElement; ovb does the same for a 16-bit value.
	/// </summary>
	internal unsafe static void ova(int* pElement, int* value)
	{
		*pElement = *value;
	}

	internal unsafe static void ovb(ushort* pElement, ushort* value)
	{
		*pElement = *value;
	}

	/// <summary>
	/// Forwards self, reinterpreted as a polyline implementation pointer, to ogl.
	/// </summary>
	internal unsafe static void ovf(bkp* self)
	{
		ogl((Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline*)self);
	}

	internal unsafe static void ovo(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void ovp(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Pairs with ovr. It rebuilds the GCHandle from the first 32-bit word of self, frees it, then
	/// zeroes the word so the slot no longer holds the freed handle's value.
	/// </summary>
	[DebuggerStepThrough, SecurityCritical]
	internal unsafe static void ovq(bky* self)
	{
		IntPtr handle = new IntPtr(*(int*)self);
		((GCHandle)handle).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Allocates a handle with a null target and stores its value in the first word of self. The
	/// handle stays allocated until ovq frees it.
	/// </summary>
	[DebuggerStepThrough, SecuritySafeCritical]
	internal unsafe static bky* ovr(bky* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)self = intPtr.ToPointer();
		return self;
	}

	internal unsafe static void* @new(uint size, void* _Where, kh.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Returns the viewport-traits pointer held in the first word of self.
	/// </summary>
	internal unsafe static OdGiViewportTraits* ovt(axx* self)
	{
		return *(OdGiViewportTraits**)self;
	}

	/// <summary>
	/// Clears the first word of self, then passes ovx the first 32-bit word of pObject. self is
	/// returned.
	/// </summary>
	internal unsafe static axx* ovv(axx* self, OdRxObjectPtr* pObject)
	{
		*(int*)self = 0;
		ovx(self, *(int*)pObject);
		return self;
	}

	/// <summary>
	/// Placement new for the dc tag; returns _Where as given.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where, dc.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Returns the visual-style pointer held in the first word of self.
	/// </summary>
	internal unsafe static OdGiVisualStyle* ovz(apv* self)
	{
		return *(OdGiVisualStyle**)self;
	}

	/// <summary>
	/// Same order as ovv: clears the slot first, then hands owd the source's first word.
	/// </summary>
	internal unsafe static apv* owb(apv* self, OdRxObjectPtr* pObject)
	{
		*(int*)self = 0;
		owd(self, *(int*)pObject);
		return self;
	}

	/// <summary>
	/// Placement new for the mp tag; returns _Where as given.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where, mp.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Placement new for the bo tag; returns _Where as given.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where, bo.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Placement delete paired with the bo placement new; it frees nothing.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* where, bo.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Calls xri on the world-draw object viewed as an OdRxObject.
	/// </summary>
	internal unsafe static void owg(OdGiWorldDraw* self)
	{
		xri((OdRxObject*)self);
	}

	/// <summary>
	/// Resolves the managed object through ocd at self plus 4 and casts it to WorldDraw. The cast
	/// throws if the object is of another type. It then returns the native object behind its
	/// Geometry property.
	/// </summary>
	internal unsafe static OdGiWorldGeometry* owj(Teigha.GraphicsInterface.OdMgWorldDraw* self)
	{
		return ((Teigha.GraphicsInterface.WorldDraw)ocd((bki*)((nint)self + 4))).Geometry.GetImpObj();
	}

	/// <summary>
	/// Returns the world-draw pointer held in the first word of self.
	/// </summary>
	internal unsafe static Teigha.GraphicsInterface.OdMgWorldDraw* owk(bln* self)
	{
		return *(Teigha.GraphicsInterface.OdMgWorldDraw**)self;
	}

	/// <summary>
	/// Returns the result of xre on the reference counter 8 bytes into self; owo calls xrf on the
	/// same counter.
	/// </summary>
	internal unsafe static int owm(blo* self)
	{
		return xre((OdRefCounter*)((nint)self + 8));
	}

	internal unsafe static void owo(blo* self)
	{
		xrf((OdRefCounter*)((nint)self + 8));
	}

	/// <summary>
	/// Returns the native context behind the managed context property. Like the other blp methods
	/// through oww, it finds the managed object through ocj at self plus 4.
	/// </summary>
	internal unsafe static OdGiContext* owp(blp* self)
	{
		return ocj((bki*)((nint)self + 4)).Context.GetImpObj();
	}

	internal unsafe static uint owq(blp* self)
	{
		// The managed isoline count is cast to uint, so a negative value would wrap to a large
		// one.
		return (uint)ocj((bki*)((nint)self + 4)).NumberOfIsolines;
	}

	internal unsafe static double owr(blp* self, OdGiDeviationType deviationType, OdGePoint3d* pointOnCurve)
	{
		// Copies the native point into a managed Point3d before the call. The deviation type is
		// converted by its numeric value.
		Teigha.Geometry.Point3d pointOnCurve2 = new Teigha.Geometry.Point3d(pointOnCurve);
		return ocj((bki*)((nint)self + 4)).Deviation((Teigha.GraphicsInterface.DeviationType)deviationType, pointOnCurve2);
	}

	/// <summary>
	/// The bool is returned as a single byte to native callers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ows(blp* self)
	{
		return ocj((bki*)((nint)self + 4)).IsDragging;
	}

	/// <summary>
	/// Returns the native object behind the RawGeometry property.
	/// </summary>
	internal unsafe static OdGiGeometry* owt(blp* self)
	{
		return ocj((bki*)((nint)self + 4)).RawGeometry.GetImpObj();
	}

	/// <summary>
	/// Returns the native object behind the SubEntityTraits property.
	/// </summary>
	internal unsafe static OdGiSubEntityTraits* owu(blp* self)
	{
		return ocj((bki*)((nint)self + 4)).SubEntityTraits.GetImpObj();
	}

	/// <summary>
	/// Forwards the managed RegenAbort flag as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool owv(blp* self)
	{
		return ocj((bki*)((nint)self + 4)).RegenAbort;
	}

	/// <summary>
	/// The managed regen type is converted to the native enum by its numeric value.
	/// </summary>
	internal unsafe static OdGiRegenType oww(blp* self)
	{
		return (OdGiRegenType)ocj((bki*)((nint)self + 4)).RegenType;
	}

	/// <summary>
	/// Returns the world-geometry pointer held in the first word of self.
	/// </summary>
	internal unsafe static OdGiWorldGeometry* owx(aae* self)
	{
		return *(OdGiWorldGeometry**)self;
	}

	/// <summary>
	/// Stores pObject in the first word of self and returns self; the modifier is ignored.
	/// </summary>
	internal unsafe static aae* owz(aae* self, OdGiWorldGeometry* pObject, OdRxObjMod modifier)
	{
		*(OdGiWorldGeometry**)self = pObject;
		return self;
	}

	/// <summary>
	/// Same slot setter for a managed world-draw pointer.
	/// </summary>
	internal unsafe static bln* oxe(bln* self, Teigha.GraphicsInterface.OdMgWorldDraw* pObject, OdRxObjMod modifier)
	{
		*(Teigha.GraphicsInterface.OdMgWorldDraw**)self = pObject;
		return self;
	}

	internal unsafe static void oxf(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void oxq(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void* @new(uint size, void* _Where, ou.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* where, ou.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Empty body; nothing is done with self.
	/// </summary>
	internal unsafe static void oxr(OdGiWorldGeometry* self)
	{
	}

	/// <summary>
	/// Calls xri on the world-geometry object viewed as an OdRxObject.
	/// </summary>
	internal unsafe static void oxt(OdGiWorldGeometry* self)
	{
		xri((OdRxObject*)self);
	}

	/// <summary>
	/// The incoming point pointer is read as an extents structure, so the caller's buffer is taken
	/// as a min/max pair. The extents go to SetExtents on the object found through okb at self plus
	/// 4, after a cast to WorldGeometry.
	/// </summary>
	internal unsafe static void oxw(Teigha.GraphicsInterface.OdMgWorldGeometry* self, OdGePoint3d* newExtents)
	{
		Teigha.DatabaseServices.Extents3d extents = new Teigha.DatabaseServices.Extents3d((OdGeExtents3d*)newExtents);
		((Teigha.GraphicsInterface.WorldGeometry)okb((bky*)((nint)self + 4))).SetExtents(extents);
	}

	/// <summary>
	/// Returns the world-geometry pointer held in the first word of self.
	/// </summary>
	internal unsafe static Teigha.GraphicsInterface.OdMgWorldGeometry* oxy(blq* self)
	{
		return *(Teigha.GraphicsInterface.OdMgWorldGeometry**)self;
	}

	/// <summary>
	/// Same reference-count forwarders as owm and owo, on the counter 8 bytes into self.
	/// </summary>
	internal unsafe static int oya(blr* self)
	{
		return xre((OdRefCounter*)((nint)self + 8));
	}

	internal unsafe static void oyc(blr* self)
	{
		xrf((OdRefCounter*)((nint)self + 8));
	}

	/// <summary>
	/// Copies the start point and step direction into managed values and forwards numPoints
	/// unchanged to RowOfDots.
	/// </summary>
	internal unsafe static void oyd(Teigha.GraphicsInterface.bls* self, int numPoints, OdGePoint3d* startPoint, OdGeVector3d* dirToNextPoint)
	{
		Teigha.Geometry.Vector3d direction = new Teigha.Geometry.Vector3d(dirToNextPoint);
		Teigha.Geometry.Point3d position = new Teigha.Geometry.Point3d(startPoint);
		opf((bky*)((nint)self + 4)).RowOfDots(numPoints, position, direction);
	}

	/// <summary>
	/// Converts each optional per-point array only when its pointer is non-null; the other
	/// collections stay null. Each array is read for numPoints entries.
	/// </summary>
	internal unsafe static void oye(Teigha.GraphicsInterface.bls* self, int numPoints, OdGePoint3d* vertexList, OdCmEntityColor* pColors, OdCmTransparency* pTransparency, OdGeVector3d* pNormals, int* pSubEntMarkers, int nPointSize)
	{
		Teigha.Geometry.Vector3dCollection normalsBuf = null;
		Teigha.Colors.EntityColorCollection entityColors = null;
		Teigha.Colors.TransparencyCollection transBuf = null;
		Teigha.Geometry.IntPtrCollection markers = null;
		if (pColors != null)
		{
			entityColors = new Teigha.Colors.EntityColorCollection();
			int num = 0;
			if (0 < numPoints)
			{
				do
				{
					// Each color is read as a raw 32-bit value at a 4-byte stride.
					Teigha.Colors.EntityColor newItem = new Teigha.Colors.EntityColor(*(int*)((nint)pColors + (nint)num * (nint)4));
					entityColors.Add(newItem);
					num++;
				}
				while (num < numPoints);
			}
		}
		if (pTransparency != null)
		{
			transBuf = new Teigha.Colors.TransparencyCollection();
			if (0 < numPoints)
			{
				OdCmTransparency* ptr = pTransparency;
				int num2 = numPoints;
				do
				{
					Teigha.Colors.Transparency newItem2 = new Teigha.Colors.Transparency(ptr);
					transBuf.Add(newItem2);
					// Transparency entries are 4 bytes apart.
					ptr = (OdCmTransparency*)((nint)ptr + (nint)4);
					num2--;
				}
				while ((uint)num2 > 0u);
			}
		}
		if (pNormals != null)
		{
			normalsBuf = new Teigha.Geometry.Vector3dCollection();
			if (0 < numPoints)
			{
				OdGeVector3d* ptr2 = pNormals;
				int num3 = numPoints;
				do
				{
					Teigha.Geometry.Vector3d newItem3 = new Teigha.Geometry.Vector3d(ptr2);
					normalsBuf.Add(newItem3);
					// Normals are 24 bytes apart, three doubles each.
					ptr2 = (OdGeVector3d*)((nint)ptr2 + (nint)24);
					num3--;
				}
				while ((uint)num3 > 0u);
			}
		}
		if (pSubEntMarkers != null)
		{
			// The marker collection is built straight over the native int buffer, seen as IntPtr
			// values.
			markers = new Teigha.Geometry.IntPtrCollection((IntPtr*)pSubEntMarkers, numPoints);
		}
		// Picks the overload. With no transparency and a point size of zero or less, a shorter
		// overload is used, with or without colors. Example: colors set, transparency null,
		// nPointSize 0 uses the colors overload. nPointSize 3 uses the full overload with a null
		// transparency collection.
		if (pTransparency == null && nPointSize <= 0)
		{
			if (pColors != null)
			{
				opf((bky*)((nint)self + 4)).Polypoint(new Teigha.Geometry.Point3dCollection(numPoints, vertexList), entityColors, normalsBuf, markers);
				return;
			}
			opf((bky*)((nint)self + 4)).Polypoint(new Teigha.Geometry.Point3dCollection(numPoints, vertexList), normalsBuf, markers);
		}
		else
		{
			opf((bky*)((nint)self + 4)).Polypoint(new Teigha.Geometry.Point3dCollection(numPoints, vertexList), entityColors, transBuf, normalsBuf, markers, nPointSize);
		}
	}

	/// <summary>
	/// Empty body; value is not read.
	/// </summary>
	internal unsafe static void oyf(Teigha.GraphicsInterface.bls* self, bcn* value)
	{
	}

	/// <summary>
	/// Reads the image header as three 32-bit words: the pixel pointer at offset 0, the width at 4
	/// and the height at 8. It wraps them in an ImageBGRA32 and converts the transparency mode by
	/// its numeric value.
	/// </summary>
	internal unsafe static void oyg(Teigha.GraphicsInterface.bls* self, OdGiImageBGRA32* img, OdGePoint3d* origin, OdGeVector3d* uVec, OdGeVector3d* vVec, OdGiRasterImage.TransparencyMode trpMode)
	{
		Teigha.Geometry.Vector3d v = new Teigha.Geometry.Vector3d(vVec);
		Teigha.Geometry.Vector3d u = new Teigha.Geometry.Vector3d(uVec);
		Teigha.Geometry.Point3d insertionPoint = new Teigha.Geometry.Point3d(origin);
		IntPtr pixels = new IntPtr(*(int*)img);
		uint height = (uint)(*(int*)((nint)img + 8));
		uint width = (uint)(*(int*)((nint)img + 4));
		opf((bky*)((nint)self + 4)).Image(new Teigha.GraphicsInterface.ImageBGRA32(width, height, pixels), insertionPoint, u, v, (Teigha.GraphicsInterface.TransparencyMode)trpMode);
	}

	/// <summary>
	/// points holds two consecutive points; the second starts 24 bytes after the first.
	/// </summary>
	internal unsafe static void oyh(Teigha.GraphicsInterface.bls* self, OdGePoint3d* points)
	{
		Teigha.Geometry.Point3d secondPoint = new Teigha.Geometry.Point3d((OdGePoint3d*)((nint)points + (nint)24));
		Teigha.Geometry.Point3d firstPoint = new Teigha.Geometry.Point3d(points);
		opf((bky*)((nint)self + 4)).WorldLine(firstPoint, secondPoint);
	}

	internal unsafe static void oyi(Teigha.GraphicsInterface.bls* self)
	{
		opf((bky*)((nint)self + 4)).PopClipBoundary();
	}

	/// <summary>
	/// Wraps the native boundary pointer in a ClipBoundary, passing false, before pushing it.
	/// </summary>
	internal unsafe static void oyj(Teigha.GraphicsInterface.bls* self, OdGiClipBoundary* pBoundary)
	{
		nint nativePointer = new IntPtr(pBoundary);
		opf((bky*)((nint)self + 4)).PushClipBoundary(new Teigha.GraphicsInterface.ClipBoundary(nativePointer, false));
	}

	/// <summary>
	/// Wraps the native drawable with RXObject.Create and casts it to Drawable. The cast throws if
	/// the wrapper is another type.
	/// </summary>
	internal unsafe static void oyk(Teigha.GraphicsInterface.bls* self, OdGiDrawable* pDrawable)
	{
		nint ptr = new IntPtr(pDrawable);
		opf((bky*)((nint)self + 4)).Draw((Teigha.GraphicsInterface.Drawable)Teigha.Runtime.RXObject.Create(ptr, false));
	}

	/// <summary>
	/// Builds a ray from its base point through throughPoint.
	/// </summary>
	internal unsafe static void oyn(Teigha.GraphicsInterface.bls* self, OdGePoint3d* basePoint, OdGePoint3d* throughPoint)
	{
		Teigha.Geometry.Point3d secondPoint = new Teigha.Geometry.Point3d(throughPoint);
		Teigha.Geometry.Point3d firstPoint = new Teigha.Geometry.Point3d(basePoint);
		opf((bky*)((nint)self + 4)).Ray(firstPoint, secondPoint);
	}

	/// <summary>
	/// Builds an infinite line through the two given points.
	/// </summary>
	internal unsafe static void oyo(Teigha.GraphicsInterface.bls* self, OdGePoint3d* firstPoint, OdGePoint3d* secondPoint)
	{
		Teigha.Geometry.Point3d secondPoint2 = new Teigha.Geometry.Point3d(secondPoint);
		Teigha.Geometry.Point3d firstPoint2 = new Teigha.Geometry.Point3d(firstPoint);
		opf((bky*)((nint)self + 4)).Xline(firstPoint2, secondPoint2);
	}

	/// <summary>
	/// Builds the string from exactly length UTF-16 units at msg, so no terminator is needed. The
	/// text style is wrapped from its native pointer with false.
	/// </summary>
	internal unsafe static void oyp(Teigha.GraphicsInterface.bls* self, OdGePoint3d* position, OdGeVector3d* normal, OdGeVector3d* direction, ushort* msg, int length, [MarshalAs(UnmanagedType.U1)] bool raw, OdGiTextStyle* pTextStyle)
	{
		Teigha.Geometry.Vector3d direction2 = new Teigha.Geometry.Vector3d(direction);
		Teigha.Geometry.Vector3d normal2 = new Teigha.Geometry.Vector3d(normal);
		Teigha.Geometry.Point3d position2 = new Teigha.Geometry.Point3d(position);
		nint nativePointer = new IntPtr(pTextStyle);
		opf((bky*)((nint)self + 4)).Text(position2, normal2, direction2, new string((char*)msg, 0, length), raw, Teigha.GraphicsInterface.TextStyle.Create(nativePointer, false));
	}

	/// <summary>
	/// This overload reads the string through kcr and copies characters up to the first null
	/// character.
	/// </summary>
	internal unsafe static void oyp(Teigha.GraphicsInterface.bls* self, OdGePoint3d* position, OdGeVector3d* normal, OdGeVector3d* direction, double height, double width, double oblique, OdString* msg)
	{
		Teigha.Geometry.Vector3d direction2 = new Teigha.Geometry.Vector3d(direction);
		Teigha.Geometry.Vector3d normal2 = new Teigha.Geometry.Vector3d(normal);
		Teigha.Geometry.Point3d position2 = new Teigha.Geometry.Point3d(position);
		char* ptr = (char*)kcr(msg);
		opf((bky*)((nint)self + 4)).Text(position2, normal2, direction2, height, width, oblique, new string(ptr));
	}

	/// <summary>
	/// Walks the face list, where each entry is a vertex count (sign ignored via Math.Abs) followed
	/// by that many indices. num2 counts faces and i sums the counts. Example: {3,0,1,2,4,0,2,3,4}
	/// with size 9 gives 2 faces and 7 as i, so edge data is sized 7 and face data 2.
	/// </summary>
	internal unsafe static void oyq(Teigha.GraphicsInterface.bls* self, int numVertices, OdGePoint3d* vertexList, int faceListSize, int* faceList, OdGiEdgeData* pEdgeData, OdGiFaceData* pFaceData, OdGiVertexData* pVertexData)
	{
		int num = 0;
		int num2 = 0;
		int i = 0;
		if (0 < faceListSize)
		{
			int num3;
			do
			{
				num3 = Math.Abs(*(int*)((nint)faceList + (nint)num * (nint)4));
				num2++;
				i = num3 + i;
				num = num3 + num + 1;
			}
			while ((long)num < (long)faceListSize);
		}
		// Edge data is sized by the summed face vertex counts, face data by the face count, and
		// vertex data by numVertices.
		Teigha.GraphicsInterface.EdgeData edge = ozg(pEdgeData, i);
		Teigha.GraphicsInterface.FaceData faceData = ozf(pFaceData, num2);
		Teigha.GraphicsInterface.VertexData vData = oze(pVertexData, numVertices);
		opf((bky*)((nint)self + 4)).Shell(new Teigha.Geometry.Point3dCollection(numVertices, vertexList), new Teigha.Geometry.IntegerCollection(faceList, faceListSize), edge, faceData, vData, false);
	}

	/// <summary>
	/// Sizes the per-item arrays from the grid shape. Example: 3 rows by 4 columns give 2*4 + 3*3 =
	/// 17 edges, 2*3 = 6 faces and 12 vertices.
	/// </summary>
	internal unsafe static void oyr(Teigha.GraphicsInterface.bls* self, int numRows, int numColumns, OdGePoint3d* vertexList, OdGiEdgeData* pEdgeData, OdGiFaceData* pFaceData, OdGiVertexData* pVertexData)
	{
		Teigha.GraphicsInterface.EdgeData edge = ozg(pEdgeData, (numRows - 1) * numColumns + (numColumns - 1) * numRows);
		Teigha.GraphicsInterface.FaceData face = ozf(pFaceData, (numRows - 1) * (numColumns - 1));
		int num = numRows * numColumns;
		Teigha.GraphicsInterface.VertexData vData = oze(pVertexData, num);
		opf((bky*)((nint)self + 4)).Mesh(numRows, numColumns, new Teigha.Geometry.Point3dCollection(num, vertexList), edge, face, vData, false);
	}

	/// <summary>
	/// Copies numVertices points into a managed collection for Polygon.
	/// </summary>
	internal unsafe static void oyt(Teigha.GraphicsInterface.bls* self, int numVertices, OdGePoint3d* vertexList)
	{
		opf((bky*)((nint)self + 4)).Polygon(new Teigha.Geometry.Point3dCollection(numVertices, vertexList));
	}

	/// <summary>
	/// A null normal pointer becomes a default vector with all zero components. baseSubEntMarker is
	/// widened into an IntPtr.
	/// </summary>
	internal unsafe static void oyu(Teigha.GraphicsInterface.bls* self, int numVertices, OdGePoint3d* vertexList, OdGeVector3d* pNormal, int baseSubEntMarker)
	{
		Teigha.Geometry.Vector3d normal;
		if (pNormal != null)
		{
			Teigha.Geometry.Vector3d vector = default(Teigha.Geometry.Vector3d);
			vector = new Teigha.Geometry.Vector3d(pNormal);
			normal = vector;
		}
		else
		{
			Teigha.Geometry.Vector3d vector2 = default(Teigha.Geometry.Vector3d);
			normal = vector2;
		}
		opf((bky*)((nint)self + 4)).Polyline(new Teigha.Geometry.Point3dCollection(numVertices, vertexList), normal, new IntPtr(baseSubEntMarker));
	}

	/// <summary>
	/// Three-point arc; the arc type is converted by its numeric value.
	/// </summary>
	internal unsafe static void oyv(Teigha.GraphicsInterface.bls* self, OdGePoint3d* firstPoint, OdGePoint3d* secondPoint, OdGePoint3d* thirdPoint, OdGiArcType arcType)
	{
		Teigha.Geometry.Point3d thirdPoint2 = new Teigha.Geometry.Point3d(thirdPoint);
		Teigha.Geometry.Point3d secondPoint2 = new Teigha.Geometry.Point3d(secondPoint);
		Teigha.Geometry.Point3d firstPoint2 = new Teigha.Geometry.Point3d(firstPoint);
		opf((bky*)((nint)self + 4)).CircularArc(firstPoint2, secondPoint2, thirdPoint2, (Teigha.GraphicsInterface.ArcType)arcType);
	}

	/// <summary>
	/// Arc from center, radius, normal, start vector and sweep angle, with the arc type converted
	/// the same way.
	/// </summary>
	internal unsafe static void oyv(Teigha.GraphicsInterface.bls* self, OdGePoint3d* center, double radius, OdGeVector3d* normal, OdGeVector3d* startVector, double sweepAngle, OdGiArcType arcType)
	{
		Teigha.Geometry.Vector3d startVector2 = new Teigha.Geometry.Vector3d(startVector);
		Teigha.Geometry.Vector3d normal2 = new Teigha.Geometry.Vector3d(normal);
		Teigha.Geometry.Point3d center2 = new Teigha.Geometry.Point3d(center);
		opf((bky*)((nint)self + 4)).CircularArc(center2, radius, normal2, startVector2, sweepAngle, (Teigha.GraphicsInterface.ArcType)arcType);
	}

	/// <summary>
	/// Circle through three points.
	/// </summary>
	internal unsafe static void oyw(Teigha.GraphicsInterface.bls* self, OdGePoint3d* firstPoint, OdGePoint3d* secondPoint, OdGePoint3d* thirdPoint)
	{
		Teigha.Geometry.Point3d thirdPoint2 = new Teigha.Geometry.Point3d(thirdPoint);
		Teigha.Geometry.Point3d secondPoint2 = new Teigha.Geometry.Point3d(secondPoint);
		Teigha.Geometry.Point3d firstPoint2 = new Teigha.Geometry.Point3d(firstPoint);
		opf((bky*)((nint)self + 4)).Circle(firstPoint2, secondPoint2, thirdPoint2);
	}

	/// <summary>
	/// Circle from center, radius and normal.
	/// </summary>
	internal unsafe static void oyw(Teigha.GraphicsInterface.bls* self, OdGePoint3d* center, double radius, OdGeVector3d* normal)
	{
		Teigha.Geometry.Vector3d normal2 = new Teigha.Geometry.Vector3d(normal);
		Teigha.Geometry.Point3d center2 = new Teigha.Geometry.Point3d(center);
		opf((bky*)((nint)self + 4)).Circle(center2, radius, normal2);
	}

	/// <summary>
	/// Pops the top model transform on the managed geometry.
	/// </summary>
	internal unsafe static void oyx(Teigha.GraphicsInterface.bls* self)
	{
		opf((bky*)((nint)self + 4)).PopModelTransform();
	}

	/// <summary>
	/// Copies the native matrix into a managed Matrix3d and pushes it.
	/// </summary>
	internal unsafe static void oyy(Teigha.GraphicsInterface.bls* self, OdGeMatrix3d* xfm)
	{
		Teigha.Geometry.Matrix3d matrix = new Teigha.Geometry.Matrix3d(xfm);
		opf((bky*)((nint)self + 4)).PushModelTransform(matrix);
	}

	/// <summary>
	/// Overload that pushes a transform given only by a normal vector.
	/// </summary>
	internal unsafe static void oyy(Teigha.GraphicsInterface.bls* self, OdGeVector3d* normal)
	{
		Teigha.Geometry.Vector3d normal2 = new Teigha.Geometry.Vector3d(normal);
		opf((bky*)((nint)self + 4)).PushModelTransform(normal2);
	}

	/// <summary>
	/// Writes the managed WorldToModelTransform into the caller's buffer b and returns b, so the
	/// caller owns the storage.
	/// </summary>
	internal unsafe static OdGeMatrix3d* oyz(Teigha.GraphicsInterface.bls* self, OdGeMatrix3d* b)
	{
		Teigha.Geometry.Matrix3d nativeValue = opf((bky*)((nint)self + 4)).WorldToModelTransform;
		Teigha.Geometry.Matrix3d.ToNative(b, nativeValue);
		return b;
	}

	/// <summary>
	/// Same write-back pattern for ModelToWorldTransform.
	/// </summary>
	internal unsafe static OdGeMatrix3d* oza(Teigha.GraphicsInterface.bls* self, OdGeMatrix3d* b)
	{
		Teigha.Geometry.Matrix3d nativeValue = opf((bky*)((nint)self + 4)).ModelToWorldTransform;
		Teigha.Geometry.Matrix3d.ToNative(b, nativeValue);
		return b;
	}

	/// <summary>
	/// Returns null when pVertexData is null. Otherwise it reads the vertex block as normals at
	/// offset 0, the orientation at 4, entity colors at 8 and points at 12, converting each array
	/// only if its pointer is non-null. N is the vertex count.
	/// </summary>
	internal unsafe static Teigha.GraphicsInterface.VertexData oze(OdGiVertexData* pVertexData, int N)
	{
		Teigha.GraphicsInterface.VertexData vertexData = null;
		if (pVertexData != null)
		{
			vertexData = new Teigha.GraphicsInterface.VertexData();
			OdCmEntityColor* ptr = *(OdCmEntityColor**)((nint)pVertexData + 8);
			if (ptr != null)
			{
				vertexData.m_entityColors = ozi(ptr, N);
			}
			OdGeVector3d* ptr2 = *(OdGeVector3d**)pVertexData;
			if (ptr2 != null)
			{
				vertexData.m_normals = ozj(ptr2, N);
			}
			OdGePoint3d* ptr3 = *(OdGePoint3d**)((nint)pVertexData + 12);
			if (ptr3 != null)
			{
				vertexData.m_AllCoords = ozk(ptr3, N);
			}
			vertexData.m_orientationFlag = (Teigha.GraphicsInterface.OrientationType)(*(int*)((nint)pVertexData + 4));
		}
		return vertexData;
	}

	/// <summary>
	/// Face block layout: colors at 0, entity colors at 4, layers at 8, markers at 12, visibility
	/// at 16, normals at 20, materials at 24 and mappers at 28. Each array is converted only when
	/// its pointer is non-null. A null block gives null.
	/// </summary>
	internal unsafe static Teigha.GraphicsInterface.FaceData ozf(OdGiFaceData* pFaceData, int N)
	{
		Teigha.GraphicsInterface.FaceData faceData = null;
		if (pFaceData != null)
		{
			faceData = new Teigha.GraphicsInterface.FaceData();
			ushort* ptr = *(ushort**)pFaceData;
			if (ptr != null)
			{
				faceData.m_colors = ozl(ptr, N);
			}
			OdDbStub** ptr2 = *(OdDbStub***)((nint)pFaceData + 8);
			if (ptr2 != null)
			{
				faceData.m_layers = ozm(ptr2, N);
			}
			int* ptr3 = *(int**)((nint)pFaceData + 12);
			if (ptr3 != null)
			{
				faceData.m_selectionMarkers = ozn(ptr3, N);
			}
			byte* ptr4 = *(byte**)((nint)pFaceData + 16);
			if (ptr4 != null)
			{
				faceData.m_visibility = ozo(ptr4, N);
			}
			OdCmEntityColor* ptr5 = *(OdCmEntityColor**)((nint)pFaceData + 4);
			if (ptr5 != null)
			{
				faceData.m_entityColors = ozi(ptr5, N);
			}
			OdGeVector3d* ptr6 = *(OdGeVector3d**)((nint)pFaceData + 20);
			if (ptr6 != null)
			{
				faceData.m_normals = ozj(ptr6, N);
			}
			OdGiMapper* ptr7 = *(OdGiMapper**)((nint)pFaceData + 28);
			if (ptr7 != null)
			{
				Teigha.GraphicsInterface.Mapper[] array = new Teigha.GraphicsInterface.Mapper[N];
				int num = 0;
				if (0 < N)
				{
					OdGiMapper* ptr8 = ptr7;
					do
					{
						Teigha.GraphicsInterface.Mapper newItem = Teigha.GraphicsInterface.Mapper.adrk(ptr8);
						array[num] = newItem;
						num++;
						// Mapper records are 144 bytes apart.
						ptr8 = (OdGiMapper*)((nint)ptr8 + (nint)144);
					}
					while (num < N);
				}
				faceData.m_mappers = array;
			}
			OdDbStub** ptr9 = *(OdDbStub***)((nint)pFaceData + 24);
			if (ptr9 != null)
			{
				faceData.m_materials = ozm(ptr9, N);
			}
		}
		return faceData;
	}

	/// <summary>
	/// Edge block layout: colors at 0, entity colors at 4, layers at 8, linetypes at 12, markers at
	/// 16 and visibility at 20. A null block gives null.
	/// </summary>
	internal unsafe static Teigha.GraphicsInterface.EdgeData ozg(OdGiEdgeData* pEdgeData, int N)
	{
		Teigha.GraphicsInterface.EdgeData edgeData = null;
		if (pEdgeData != null)
		{
			edgeData = new Teigha.GraphicsInterface.EdgeData();
			ushort* ptr = *(ushort**)pEdgeData;
			if (ptr != null)
			{
				edgeData.m_colors = ozl(ptr, N);
			}
			OdDbStub** ptr2 = *(OdDbStub***)((nint)pEdgeData + 8);
			if (ptr2 != null)
			{
				edgeData.m_layers = ozm(ptr2, N);
			}
			OdDbStub** ptr3 = *(OdDbStub***)((nint)pEdgeData + 12);
			if (ptr3 != null)
			{
				edgeData.m_linetypes = ozm(ptr3, N);
			}
			int* ptr4 = *(int**)((nint)pEdgeData + 16);
			if (ptr4 != null)
			{
				edgeData.m_selectionMarkers = ozn(ptr4, N);
			}
			byte* ptr5 = *(byte**)((nint)pEdgeData + 20);
			if (ptr5 != null)
			{
				edgeData.m_visibility = ozo(ptr5, N);
			}
			OdCmEntityColor* ptr6 = *(OdCmEntityColor**)((nint)pEdgeData + 4);
			if (ptr6 != null)
			{
				edgeData.m_entityColors = ozi(ptr6, N);
			}
		}
		return edgeData;
	}

	/// <summary>
	/// Copies N colors at a 4-byte stride. N of 0 gives an empty array; a negative N makes the
	/// array allocation throw.
	/// </summary>
	internal unsafe static Teigha.Colors.EntityColor[] ozi(OdCmEntityColor* ua, int N)
	{
		Teigha.Colors.EntityColor[] array = new Teigha.Colors.EntityColor[N];
		int num = 0;
		if (0 < N)
		{
			OdCmEntityColor* ptr = ua;
			do
			{
				Teigha.Colors.EntityColor entityColor = new Teigha.Colors.EntityColor(ptr);
				ref Teigha.Colors.EntityColor reference = ref array[num];
				reference = entityColor;
				num++;
				ptr = (OdCmEntityColor*)((nint)ptr + (nint)4);
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Copies N vectors at a 24-byte stride.
	/// </summary>
	internal unsafe static Teigha.Geometry.Vector3d[] ozj(OdGeVector3d* ua, int N)
	{
		Teigha.Geometry.Vector3d[] array = new Teigha.Geometry.Vector3d[N];
		int num = 0;
		if (0 < N)
		{
			OdGeVector3d* ptr = ua;
			do
			{
				Teigha.Geometry.Vector3d vector = new Teigha.Geometry.Vector3d(ptr);
				ref Teigha.Geometry.Vector3d reference = ref array[num];
				reference = vector;
				num++;
				ptr = (OdGeVector3d*)((nint)ptr + (nint)24);
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Copies N points at a 24-byte stride.
	/// </summary>
	internal unsafe static Teigha.Geometry.Point3d[] ozk(OdGePoint3d* ua, int N)
	{
		Teigha.Geometry.Point3d[] array = new Teigha.Geometry.Point3d[N];
		int num = 0;
		if (0 < N)
		{
			OdGePoint3d* ptr = ua;
			do
			{
				Teigha.Geometry.Point3d point3d = new Teigha.Geometry.Point3d(ptr);
				ref Teigha.Geometry.Point3d reference = ref array[num];
				reference = point3d;
				num++;
				ptr = (OdGePoint3d*)((nint)ptr + (nint)24);
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Each 16-bit value is reinterpreted as signed, so 65535 becomes -1.
	/// </summary>
	internal unsafe static short[] ozl(ushort* ua, int N)
	{
		short[] array = new short[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				array[num] = (short)ua[num];
				num++;
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Wraps each native stub pointer in an ObjectId, one per element.
	/// </summary>
	internal unsafe static Teigha.DatabaseServices.ObjectId[] ozm(OdDbStub** ua, int N)
	{
		Teigha.DatabaseServices.ObjectId[] array = new Teigha.DatabaseServices.ObjectId[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				Teigha.DatabaseServices.ObjectId value = new Teigha.DatabaseServices.ObjectId(ua[num]);
				ref Teigha.DatabaseServices.ObjectId reference = ref array[num];
				reference = value;
				num++;
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Each 32-bit marker is sign-extended into an nint, so -1 stays -1.
	/// </summary>
	internal unsafe static nint[] ozn(int* ua, int N)
	{
		nint[] array = new nint[N];
		int i = 0;
		if (0 < N)
		{
			do
			{
				nint num = new IntPtr(*(int*)((nint)ua + (nint)i * (nint)4));
				ref nint reference = ref array[i];
				reference = num;
				int num2 = i + 1;
				i = num2;
			}
			while (i < N);
		}
		return array;
	}

	/// <summary>
	/// Copies N bytes one by one into a new array.
	/// </summary>
	internal unsafe static byte[] ozo(byte* ua, int N)
	{
		byte[] array = new byte[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				array[num] = ua[num];
				num++;
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Stores the world-geometry pointer in the first word of self and returns self; the modifier
	/// is ignored.
	/// </summary>
	internal unsafe static blq* ozp(blq* self, Teigha.GraphicsInterface.OdMgWorldGeometry* pObject, OdRxObjMod modifier)
	{
		*(Teigha.GraphicsInterface.OdMgWorldGeometry**)self = pObject;
		return self;
	}

	internal unsafe static void ozq(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void pab(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Placement new for the fp tag; returns _Where as given.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where, fp.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Calls pak and then ont before reading the buffer pointer from the first word of self, so the
	/// address reflects any buffer change they make. Elements are 24 bytes apart, so index 2 sits
	/// 48 bytes in.
	/// </summary>
	internal unsafe static OdGeVector3d* pad(bkk* self, uint index)
	{
		pak(self, index);
		ont(self);
		return (OdGeVector3d*)(*(byte**)self + index * 24u);
	}

	/// <summary>
	/// Returns the address of the member 8 bytes into self. paf instead reads the pointer stored at
	/// that address.
	/// </summary>
	internal unsafe static blv* pae(blw* self)
	{
		return (blv*)((nint)self + 8);
	}

	internal unsafe static OdGeAugPolyline3d* paf(blw* self)
	{
		return *(OdGeAugPolyline3d**)((nint)self + 8);
	}

	/// <summary>
	/// Returns the address 8 bytes into self, while pai returns the pointer stored there.
	/// </summary>
	internal unsafe static blt* pah(blu* self)
	{
		return (blt*)((nint)self + 8);
	}

	internal unsafe static OdGePolyline3d* pai(blu* self)
	{
		return *(OdGePolyline3d**)((nint)self + 8);
	}
}
