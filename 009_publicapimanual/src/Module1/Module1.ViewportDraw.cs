/*
 * Connects native graphics-interface calls to managed drawing objects, and adds small inline
 * helpers over raw native structs. Many native wrappers keep a 4-byte slot at offset 4 that holds
 * a GCHandle to the managed CommonDraw. odb or oas allocate that handle with no target, oce sets
 * the target, ocd or ocj read it back, and oda or oar free it and zero the slot. The forwarding
 * methods turn raw points, vectors and arrays into managed values and call the matching managed
 * member; the viewport-geometry forwards reach their target through okb or opf instead. The
 * remaining helpers read and write pointer slots in edge, face and vertex data blocks, do vector
 * arithmetic, and test pixel-format bytes.
 */
using System;
using System.Runtime.InteropServices;
using Teigha.GraphicsInterface;

internal partial class Module1
{
	/// <summary>
	/// Frees the GCHandle whose value sits in the first 4 bytes of the slot, then zeroes the slot
	/// so a stale handle value is not left behind; the slot must have been filled by oas and not
	/// already freed.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void oar(bkd* a)
	{
		IntPtr intPtr = new IntPtr(*(int*)a);
		GCHandle gcHandle = (GCHandle)intPtr;
		gcHandle.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// Allocates a GCHandle with no target and keeps its value as a 32-bit int in the first 4 bytes
	/// of the slot; the target is set later, for example through a setter such as oce.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static bkd* oas(bkd* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = (int)intPtr.ToPointer();
		return a;
	}

	/// <summary>
	/// Placement form: no memory is allocated and the caller's address comes back unchanged, so the
	/// caller owns that storage.
	/// </summary>
	internal unsafe static void* @new(uint __unnamed000, void* _Where, lu.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Placement delete counterpart; it has nothing to release because the placement new above
	/// allocated nothing.
	/// </summary>
	internal unsafe static void delete(void* A_0, void* A_1, lu.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Both this and oaw pass the object as its OdRxObject base to xri.
	/// </summary>
	internal unsafe static void oav(OdGiViewportDraw* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void oaw(OdGiCommonDraw* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void obd(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void obe(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Always returns kNormal; the boundary argument is not read.
	/// </summary>
	internal unsafe static OdGiAbstractClipBoundary.BoundaryType obh(OdGiAbstractClipBoundary* a)
	{
		return OdGiAbstractClipBoundary.BoundaryType.kNormal;
	}

	/// <summary>
	/// Reads the managed object from the handle slot 4 bytes into the native wrapper and casts it
	/// to ViewportDraw. If the target is a CommonDraw of another kind, the cast throws
	/// InvalidCastException.
	/// </summary>
	internal unsafe static OdGiViewport* obl(Teigha.GraphicsInterface.OdMgViewportDraw* a)
	{
		return ((ViewportDraw)ocd((bki*)((nint)a + 4))).Viewport.GetImpObj();
	}

	/// <summary>
	/// The managed SequenceNumber is cast to uint, so a negative value wraps to a large unsigned
	/// number.
	/// </summary>
	internal unsafe static uint obm(Teigha.GraphicsInterface.OdMgViewportDraw* a)
	{
		return (uint)((ViewportDraw)ocd((bki*)((nint)a + 4))).SequenceNumber;
	}

	/// <summary>
	/// The native id is widened into an IntPtr, and the managed IsValidId decides the result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool obn(Teigha.GraphicsInterface.OdMgViewportDraw* a, uint viewportId)
	{
		CommonDraw p0 = ocd((bki*)((nint)a + 4));
		IntPtr intPtr = new IntPtr((int)viewportId);
		return ((ViewportDraw)p0).IsValidId(intPtr);
	}

	internal unsafe static OdGiViewportGeometry* obp(Teigha.GraphicsInterface.OdMgViewportDraw* a)
	{
		return ((ViewportDraw)ocd((bki*)((nint)a + 4))).Geometry.GetImpObj();
	}

	/// <summary>
	/// Reads the pointer kept in the first 4 bytes of the smart-pointer slot; ocn writes that slot.
	/// </summary>
	internal unsafe static Teigha.GraphicsInterface.OdMgViewportDraw* obq(bkf* a)
	{
		return (Teigha.GraphicsInterface.OdMgViewportDraw*)(*(int*)a);
	}

	/// <summary>
	/// obs and obu forward to xre and xrf on the OdRefCounter that lies 8 bytes into the object.
	/// </summary>
	internal unsafe static int obs(bkg* a)
	{
		return xre((OdRefCounter*)((nint)a + 8));
	}

	internal unsafe static void obu(bkg* a)
	{
		xrf((OdRefCounter*)((nint)a + 8));
	}

	/// <summary>
	/// The bkh accessors below all fetch the managed CommonDraw through ocj from the slot at offset
	/// 4 and return one of its properties, unwrapping managed wrappers with GetImpObj.
	/// </summary>
	internal unsafe static OdGiContext* obv(bkh* a)
	{
		return ocj((bki*)((nint)a + 4)).Context.GetImpObj();
	}

	internal unsafe static uint obw(bkh* a)
	{
		return (uint)ocj((bki*)((nint)a + 4)).NumberOfIsolines;
	}

	/// <summary>
	/// Copies the native point into a managed Point3d and casts the native deviation type to the
	/// managed enum before asking the managed draw object.
	/// </summary>
	internal unsafe static double obx(bkh* a, OdGiDeviationType deviationType, OdGePoint3d* pointOnCurve)
	{
		Teigha.Geometry.Point3d p1 = new Teigha.Geometry.Point3d(pointOnCurve);
		return ocj((bki*)((nint)a + 4)).Deviation((DeviationType)deviationType, p1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool oby(bkh* a)
	{
		return ocj((bki*)((nint)a + 4)).IsDragging;
	}

	internal unsafe static OdGiGeometry* obz(bkh* a)
	{
		return ocj((bki*)((nint)a + 4)).RawGeometry.GetImpObj();
	}

	internal unsafe static OdGiSubEntityTraits* oca(bkh* a)
	{
		return ocj((bki*)((nint)a + 4)).SubEntityTraits.GetImpObj();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ocb(bkh* a)
	{
		return ocj((bki*)((nint)a + 4)).RegenAbort;
	}

	/// <summary>
	/// The managed RegenType is cast straight back to the native enum, so both enums must keep
	/// matching numeric values.
	/// </summary>
	internal unsafe static OdGiRegenType occ(bkh* a)
	{
		return (OdGiRegenType)ocj((bki*)((nint)a + 4)).RegenType;
	}

	/// <summary>
	/// Turns the stored 32-bit handle value back into a GCHandle and returns its target as
	/// CommonDraw; before a target is set this gives null.
	/// </summary>
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static CommonDraw ocd(bki* a)
	{
		IntPtr intPtr = new IntPtr(*(int*)a);
		GCHandle gcHandle = (GCHandle)intPtr;
		return (CommonDraw)gcHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the handle already allocated in the slot; it allocates nothing, so
	/// odb must run first.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static bki* oce(bki* a, CommonDraw t)
	{
		IntPtr intPtr = new IntPtr(*(int*)a);
		GCHandle gcHandle = (GCHandle)intPtr;
		gcHandle.Target = t;
		return a;
	}

	/// <summary>
	/// Reads the OdGiViewportGeometry pointer kept in the first 4 bytes of the slot written by och.
	/// </summary>
	internal unsafe static OdGiViewportGeometry* ocf(zy* a)
	{
		return (OdGiViewportGeometry*)(*(int*)a);
	}

	/// <summary>
	/// Stores the raw pointer and ignores the OdRxObjMod argument, so no reference-count call is
	/// made here.
	/// </summary>
	internal unsafe static zy* och(zy* a, OdGiViewportGeometry* pObject, OdRxObjMod __unnamed001)
	{
		*(int*)a = (int)pObject;
		return a;
	}

	/// <summary>
	/// Same lookup as ocd; the bkh accessors above use this one.
	/// </summary>
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static CommonDraw ocj(bki* a)
	{
		IntPtr intPtr = new IntPtr(*(int*)a);
		GCHandle gcHandle = (GCHandle)intPtr;
		return (CommonDraw)gcHandle.Target;
	}

	/// <summary>
	/// Like och, keeps the pointer as a 32-bit int and ignores the mode argument.
	/// </summary>
	internal unsafe static bkf* ocn(bkf* a, Teigha.GraphicsInterface.OdMgViewportDraw* pObject, OdRxObjMod __unnamed001)
	{
		*(int*)a = (int)pObject;
		return a;
	}

	internal unsafe static void oco(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void ocz(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Counterpart of odb: frees the handle and zeroes the slot, after which ocd or ocj must not
	/// read it.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void oda(bki* a)
	{
		IntPtr intPtr = new IntPtr(*(int*)a);
		GCHandle gcHandle = (GCHandle)intPtr;
		gcHandle.Free();
		*(int*)a = 0;
	}

	/// <summary>
	/// Allocates the empty handle that oce later fills; it must run before oce, ocd or ocj.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static bki* odb(bki* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = (int)intPtr.ToPointer();
		return a;
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, pe.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, pe.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Math.Abs throws OverflowException for int.MinValue, because its positive value does not fit
	/// in an int.
	/// </summary>
	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	/// <summary>
	/// Writes the cross product a × vect into b and returns b. Each vector is three doubles at
	/// offsets 0, 8 and 16. Example: a = (1,0,0) and vect = (0,1,0) give b = (0·0−0·1, 0·0−1·0,
	/// 1·1−0·0) = (0,0,1).
	/// </summary>
	internal unsafe static OdGeVector3d* odc(OdGeVector3d* a, OdGeVector3d* b, OdGeVector3d* vect)
	{
		double val = *(double*)((nint)vect + 16);
		double y = *(double*)((nint)a + 8);
		double vy = *(double*)((nint)vect + 8);
		double z = *(double*)((nint)a + 16);
		*(double*)b = y * val - z * vy;
		double x = *(double*)vect;
		double x2 = *(double*)a;
		*(double*)((nint)b + 8) = x * z - x2 * val;
		*(double*)((nint)b + 16) = x2 * vy - x * y;
		return b;
	}

	/// <summary>
	/// Writes a minus point into b, component by component. Example: a = (3,5,7) and point =
	/// (1,1,1) give b = (2,4,6).
	/// </summary>
	internal unsafe static OdGeVector3d* odd(OdGePoint3d* a, OdGeVector3d* b, OdGePoint3d* point)
	{
		*(double*)b = *(double*)a - *(double*)point;
		*(double*)((nint)b + 8) = *(double*)((nint)a + 8) - *(double*)((nint)point + 8);
		*(double*)((nint)b + 16) = *(double*)((nint)a + 16) - *(double*)((nint)point + 16);
		return b;
	}

	/// <summary>
	/// Returns true only when seven bytes of the format block match fixed values. It differs from
	/// odf only in that offset 0 must be 0 and offset 4 must be 16, where odf wants the reverse.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ode(OdGiRasterImage.tagPixelFormatInfo* a)
	{
		if (*(byte*)((nint)a + 8) == 24 && *(byte*)a == 0 && *(byte*)((nint)a + 2) == 8 && *(byte*)((nint)a + 4) == 16 && *(byte*)((nint)a + 1) == 8 && *(byte*)((nint)a + 3) == 8 && *(byte*)((nint)a + 5) == 8)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool odf(OdGiRasterImage.tagPixelFormatInfo* a)
	{
		if (*(byte*)((nint)a + 8) == 24 && *(byte*)a == 16 && *(byte*)((nint)a + 2) == 8 && *(byte*)((nint)a + 4) == 0 && *(byte*)((nint)a + 1) == 8 && *(byte*)((nint)a + 3) == 8 && *(byte*)((nint)a + 5) == 8)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds checks on offsets 6 and 7 and wants 32 rather than 24 at offset 8. Offsets 0 and 4 are
	/// paired as in ode, and odh swaps them in the same way odf does.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool odg(OdGiRasterImage.tagPixelFormatInfo* a)
	{
		if (*(byte*)((nint)a + 8) == 32 && *(byte*)((nint)a + 6) == 24 && *(byte*)((nint)a + 7) == 8 && *(byte*)a == 0 && *(byte*)((nint)a + 2) == 8 && *(byte*)((nint)a + 4) == 16 && *(byte*)((nint)a + 1) == 8 && *(byte*)((nint)a + 3) == 8 && *(byte*)((nint)a + 5) == 8)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool odh(OdGiRasterImage.tagPixelFormatInfo* a)
	{
		if (*(byte*)((nint)a + 8) == 32 && *(byte*)((nint)a + 6) == 24 && *(byte*)((nint)a + 7) == 8 && *(byte*)a == 16 && *(byte*)((nint)a + 2) == 8 && *(byte*)((nint)a + 4) == 0 && *(byte*)((nint)a + 1) == 8 && *(byte*)((nint)a + 3) == 8 && *(byte*)((nint)a + 5) == 8)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the raw 32-bit value of the color.
	/// </summary>
	internal unsafe static uint odi(OdCmEntityColor* a)
	{
		return *(uint*)a;
	}

	/// <summary>
	/// Sets the whole 32-bit value to alpha in the low byte ORed with a fixed high-bit constant, so
	/// any earlier contents are overwritten. For example, alpha 128 keeps 128 in the low byte. odj
	/// does the same without returning the pointer.
	/// </summary>
	internal unsafe static OdCmTransparency* ntn(OdCmTransparency* a, byte alpha)
	{
		*(uint*)a = (uint)alpha | 33554432u;
		return a;
	}

	internal unsafe static void odj(OdCmTransparency* a, byte alpha)
	{
		*(uint*)a = (uint)alpha | 33554432u;
	}

	/// <summary>
	/// Zeroes the six 4-byte pointer slots of the edge block. The setters below fill slots 0, 4, 8,
	/// 12, 16 and 20, and the getters odr to odw read the same offsets back.
	/// </summary>
	internal unsafe static OdGiEdgeData* odk(OdGiEdgeData* a)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		return a;
	}

	/// <summary>
	/// Keeps only the pointer and copies no data, so the array must stay alive as long as the edge
	/// block uses it.
	/// </summary>
	internal unsafe static void odl(OdGiEdgeData* a, ushort* colors)
	{
		*(int*)a = (int)colors;
	}

	internal unsafe static void odm(OdGiEdgeData* a, OdCmEntityColor* colors)
	{
		*(int*)((nint)a + 4) = (int)colors;
	}

	internal unsafe static void odn(OdGiEdgeData* a, OdDbStub** layerIds)
	{
		*(int*)((nint)a + 8) = (int)layerIds;
	}

	internal unsafe static void odo(OdGiEdgeData* a, OdDbStub** linetypeIds)
	{
		*(int*)((nint)a + 12) = (int)linetypeIds;
	}

	internal unsafe static void odp(OdGiEdgeData* a, int* selectionMarkers)
	{
		*(int*)((nint)a + 16) = (int)selectionMarkers;
	}

	internal unsafe static void odq(OdGiEdgeData* a, byte* visibilities)
	{
		*(int*)((nint)a + 20) = (int)visibilities;
	}

	internal unsafe static ushort* odr(OdGiEdgeData* a)
	{
		return (ushort*)(*(int*)a);
	}

	internal unsafe static OdCmEntityColor* ods(OdGiEdgeData* a)
	{
		return (OdCmEntityColor*)(*(int*)((nint)a + 4));
	}

	internal unsafe static OdDbStub** odt(OdGiEdgeData* a)
	{
		return (OdDbStub**)(*(int*)((nint)a + 8));
	}

	internal unsafe static OdDbStub** odu(OdGiEdgeData* a)
	{
		return (OdDbStub**)(*(int*)((nint)a + 12));
	}

	internal unsafe static int* odv(OdGiEdgeData* a)
	{
		return (int*)(*(int*)((nint)a + 16));
	}

	internal unsafe static byte* odw(OdGiEdgeData* a)
	{
		return (byte*)(*(int*)((nint)a + 20));
	}

	/// <summary>
	/// Zeroes fourteen 4-byte slots, offsets 0 through 52. Colors, entity colors, layers and
	/// markers use slots 0 to 12, visibilities slot 16, normals slot 20, materials 24, mappers 28
	/// and transparencies 32.
	/// </summary>
	internal unsafe static OdGiFaceData* odx(OdGiFaceData* a)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		*(int*)((nint)a + 24) = 0;
		*(int*)((nint)a + 28) = 0;
		*(int*)((nint)a + 32) = 0;
		*(int*)((nint)a + 36) = 0;
		*(int*)((nint)a + 40) = 0;
		*(int*)((nint)a + 44) = 0;
		*(int*)((nint)a + 48) = 0;
		*(int*)((nint)a + 52) = 0;
		return a;
	}

	internal unsafe static void ody(OdGiFaceData* a, ushort* colors)
	{
		*(int*)a = (int)colors;
	}

	internal unsafe static void odz(OdGiFaceData* a, OdCmEntityColor* colors)
	{
		*(int*)((nint)a + 4) = (int)colors;
	}

	internal unsafe static void oea(OdGiFaceData* a, OdDbStub** layerIds)
	{
		*(int*)((nint)a + 8) = (int)layerIds;
	}

	internal unsafe static void oeb(OdGiFaceData* a, int* selectionMarkers)
	{
		*(int*)((nint)a + 12) = (int)selectionMarkers;
	}

	/// <summary>
	/// Normals go to offset 20 and visibilities (next setter) to offset 16, the reverse of the
	/// order the setters appear in; oel and oem read the same offsets.
	/// </summary>
	internal unsafe static void oec(OdGiFaceData* a, OdGeVector3d* normals)
	{
		*(int*)((nint)a + 20) = (int)normals;
	}

	internal unsafe static void oed(OdGiFaceData* a, byte* visibilities)
	{
		*(int*)((nint)a + 16) = (int)visibilities;
	}

	/// <summary>
	/// Like the other setters, this stores a borrowed pointer; the array is not copied.
	/// </summary>
	internal unsafe static void oee(OdGiFaceData* a, OdDbStub** materialIds)
	{
		*(int*)((nint)a + 24) = (int)materialIds;
	}

	internal unsafe static void oef(OdGiFaceData* a, OdGiMapper* mappers)
	{
		*(int*)((nint)a + 28) = (int)mappers;
	}

	internal unsafe static void oeg(OdGiFaceData* a, OdCmTransparency* transparencies)
	{
		*(int*)((nint)a + 32) = (int)transparencies;
	}

	internal unsafe static ushort* oeh(OdGiFaceData* a)
	{
		return (ushort*)(*(int*)a);
	}

	internal unsafe static OdCmEntityColor* oei(OdGiFaceData* a)
	{
		return (OdCmEntityColor*)(*(int*)((nint)a + 4));
	}

	internal unsafe static OdDbStub** oej(OdGiFaceData* a)
	{
		return (OdDbStub**)(*(int*)((nint)a + 8));
	}

	internal unsafe static int* oek(OdGiFaceData* a)
	{
		return (int*)(*(int*)((nint)a + 12));
	}

	/// <summary>
	/// Reads offset 20, matching oec.
	/// </summary>
	internal unsafe static OdGeVector3d* oel(OdGiFaceData* a)
	{
		return (OdGeVector3d*)(*(int*)((nint)a + 20));
	}

	internal unsafe static byte* oem(OdGiFaceData* a)
	{
		return (byte*)(*(int*)((nint)a + 16));
	}

	internal unsafe static OdDbStub** oen(OdGiFaceData* a)
	{
		return (OdDbStub**)(*(int*)((nint)a + 24));
	}

	internal unsafe static OdGiMapper* oeo(OdGiFaceData* a)
	{
		return (OdGiMapper*)(*(int*)((nint)a + 28));
	}

	/// <summary>
	/// Zeroes the four slots of the vertex block: normals at 0, orientation at 4, colors at 8 and
	/// the slot at 12 that oew reads.
	/// </summary>
	internal unsafe static OdGiVertexData* oep(OdGiVertexData* a)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		*(int*)((nint)a + 12) = 0;
		return a;
	}

	internal unsafe static void oeq(OdGiVertexData* a, OdGeVector3d* normals)
	{
		*(int*)a = (int)normals;
	}

	/// <summary>
	/// The orientation enum is stored as a plain int in the slot, and oeu casts it back.
	/// </summary>
	internal unsafe static void oer(OdGiVertexData* a, OdGiOrientationType orientationType)
	{
		*(int*)((nint)a + 4) = (int)orientationType;
	}

	internal unsafe static void oes(OdGiVertexData* a, OdCmEntityColor* colors)
	{
		*(int*)((nint)a + 8) = (int)colors;
	}

	internal unsafe static OdGeVector3d* oet(OdGiVertexData* a)
	{
		return (OdGeVector3d*)(*(int*)a);
	}

	internal unsafe static OdGiOrientationType oeu(OdGiVertexData* a)
	{
		return (OdGiOrientationType)(*(int*)((nint)a + 4));
	}

	internal unsafe static OdCmEntityColor* oev(OdGiVertexData* a)
	{
		return (OdCmEntityColor*)(*(int*)((nint)a + 8));
	}

	/// <summary>
	/// Ignores the channel argument and returns whatever pointer is in slot 12 for every channel.
	/// </summary>
	internal unsafe static OdGePoint3d* oew(OdGiVertexData* a, OdGiVertexData.MapChannel channel)
	{
		return (OdGePoint3d*)(*(int*)((nint)a + 12));
	}

	/// <summary>
	/// Always returns null; the geometry argument is not read.
	/// </summary>
	internal unsafe static OdGiPathNode* oex(OdGiGeometry* a)
	{
		return null;
	}

	internal unsafe static void ofd(OdGiViewportGeometry* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void off(OdGiGeometry* a)
	{
		xri((OdRxObject*)a);
	}

	/// <summary>
	/// ofj, ofm and ofp each read the data pointer kept in the first 4 bytes of their copy holder.
	/// </summary>
	internal unsafe static OdGiEdgeData* ofj(CopyEdgeData* a)
	{
		return (OdGiEdgeData*)(*(int*)a);
	}

	internal unsafe static OdGiFaceData* ofm(CopyFaceData* a)
	{
		return (OdGiFaceData*)(*(int*)a);
	}

	internal unsafe static OdGiVertexData* ofp(CopyVertexData* a)
	{
		return (OdGiVertexData*)(*(int*)a);
	}

	/// <summary>
	/// oft and ufu-style pair: oft and ofu are empty and change nothing.
	/// </summary>
	internal unsafe static void oft(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a)
	{
	}

	internal unsafe static void ofu(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a)
	{
	}

	/// <summary>
	/// This and the following polyline accessors pass the 32-bit value kept at offset 4 of the
	/// wrapper to a zz- or aad-named routine and return its result unchanged.
	/// </summary>
	internal unsafe static uint ofv(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a)
	{
		return zzn(*(int*)((nint)a + 4));
	}

	internal unsafe static OdGeVector3d* ofx(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, OdGeVector3d* b)
	{
		zzm(*(int*)((nint)a + 4), b);
		return b;
	}

	internal unsafe static double ofy(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a)
	{
		return zzk(*(int*)((nint)a + 4));
	}

	internal unsafe static double ofz(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a)
	{
		return zzl(*(int*)((nint)a + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool oga(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a)
	{
		return zzq(*(int*)((nint)a + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ogb(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a)
	{
		return zzi(*(int*)((nint)a + 4));
	}

	internal unsafe static double ogc(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a)
	{
		return zzj(*(int*)((nint)a + 4));
	}

	internal unsafe static OdGiPolyline.SegType ogd(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, uint index)
	{
		return (OdGiPolyline.SegType)aadx(*(int*)((nint)a + 4), index);
	}

	/// <summary>
	/// Two-dimensional overload; the three-dimensional one below forwards the same way, and the
	/// routine fills ln.
	/// </summary>
	internal unsafe static void oge(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, uint index, OdGeLineSeg2d* ln)
	{
		aady(*(int*)((nint)a + 4), index, ln);
	}

	internal unsafe static void oge(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, uint index, OdGeLineSeg3d* ln)
	{
		aady(*(int*)((nint)a + 4), index, ln);
	}

	/// <summary>
	/// Fills arc for the given segment index; the 3D overload below does the same.
	/// </summary>
	internal unsafe static void ogf(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, uint index, OdGeCircArc2d* arc)
	{
		aadz(*(int*)((nint)a + 4), index, arc);
	}

	internal unsafe static void ogf(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, uint index, OdGeCircArc3d* arc)
	{
		aadz(*(int*)((nint)a + 4), index, arc);
	}

	internal unsafe static void ogg(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, uint index, OdGePoint2d* pt)
	{
		aadw(*(int*)((nint)a + 4), index, pt);
	}

	internal unsafe static double ogh(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, uint index)
	{
		return aaea(*(int*)((nint)a + 4), index);
	}

	/// <summary>
	/// The two out-pointers are passed through unchanged for the routine to fill in.
	/// </summary>
	internal unsafe static void ogi(Teigha.GraphicsInterface.OdGiPolylineImplForDbPolyline* a, uint index, double* startWidth, double* endWidth)
	{
		aaeb(*(int*)((nint)a + 4), index, startWidth, endWidth);
	}

	internal unsafe static void ogn(OdGiPolyline* a)
	{
		xri((OdRxObject*)a);
	}

	/// <summary>
	/// Wraps the native vertex array in a Point3dCollection of numVertices points and forwards to
	/// PolylineEye. The uint count is cast to int, so a count above int.MaxValue turns negative.
	/// </summary>
	internal unsafe static void ogp(Teigha.GraphicsInterface.OdMgViewportGeometry* a, uint numVertices, OdGePoint3d* vertexList)
	{
		ViewportGeometry viewportGeometry = (ViewportGeometry)(object)okb((bky*)((nint)a + 4));
		Teigha.Geometry.Point3dCollection p0 = new Teigha.Geometry.Point3dCollection((int)numVertices, vertexList);
		viewportGeometry.PolylineEye(p0);
	}

	/// <summary>
	/// Same conversion as ogp, forwarded to PolygonEye.
	/// </summary>
	internal unsafe static void ogq(Teigha.GraphicsInterface.OdMgViewportGeometry* a, uint numVertices, OdGePoint3d* vertexList)
	{
		ViewportGeometry viewportGeometry = (ViewportGeometry)(object)okb((bky*)((nint)a + 4));
		Teigha.Geometry.Point3dCollection p0 = new Teigha.Geometry.Point3dCollection((int)numVertices, vertexList);
		viewportGeometry.PolygonEye(p0);
	}

	/// <summary>
	/// Same conversion, forwarded to DeviceContextPolyline.
	/// </summary>
	internal unsafe static void ogr(Teigha.GraphicsInterface.OdMgViewportGeometry* a, uint numVertices, OdGePoint3d* vertexList)
	{
		ViewportGeometry viewportGeometry = (ViewportGeometry)(object)okb((bky*)((nint)a + 4));
		Teigha.Geometry.Point3dCollection p0 = new Teigha.Geometry.Point3dCollection((int)numVertices, vertexList);
		viewportGeometry.DeviceContextPolyline(p0);
	}

	/// <summary>
	/// Same conversion, forwarded to DeviceContextPolygon.
	/// </summary>
	internal unsafe static void ogs(Teigha.GraphicsInterface.OdMgViewportGeometry* a, uint numVertices, OdGePoint3d* vertexList)
	{
		ViewportGeometry viewportGeometry = (ViewportGeometry)(object)okb((bky*)((nint)a + 4));
		Teigha.Geometry.Point3dCollection p0 = new Teigha.Geometry.Point3dCollection((int)numVertices, vertexList);
		viewportGeometry.DeviceContextPolygon(p0);
	}

	/// <summary>
	/// Every call throws NotSupportedInDwgApi; none of its arguments are read.
	/// </summary>
	internal unsafe static void ogu(Teigha.GraphicsInterface.OdMgViewportGeometry* a, OdGePoint3d* origin, OdGeVector3d* u, OdGeVector3d* v, OdGiMetafile* pMetafile, [MarshalAs(UnmanagedType.U1)] bool dcAligned, [MarshalAs(UnmanagedType.U1)] bool allowClipping)
	{
		throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.NotSupportedInDwgApi);
	}

	/// <summary>
	/// Empty: no drawing happens and no error is raised.
	/// </summary>
	internal unsafe static void ogv(Teigha.GraphicsInterface.OdMgViewportGeometry* a, OdGePoint3d* origin, OdGeVector3d* u, OdGeVector3d* v, OdGiSelfGdiDrawable* pDrawable, [MarshalAs(UnmanagedType.U1)] bool dcAligned, [MarshalAs(UnmanagedType.U1)] bool allowClipping)
	{
	}

	/// <summary>
	/// Passes the arc as its OdGeEntity3d base to yuc.
	/// </summary>
	internal unsafe static void ogw(OdGeEllipArc3d* a)
	{
		yuc((OdGeEntity3d*)a);
	}

	/// <summary>
	/// Calls omg and omi before taking the address, then returns the address of int element index
	/// counted from the array base in the first slot. Example: index 3 gives base + 12.
	/// </summary>
	internal unsafe static int* ogz(bkl* a, uint index)
	{
		omg(a, index);
		omi(a);
		return (int*)((int)(index * 4u) + *(int*)a);
	}

	/// <summary>
	/// A zero growLength is replaced by 8. The slot then receives the address 16 bytes past the
	/// block that nyd returns for the two lengths.
	/// </summary>
	internal unsafe static acm* nwx(acm* a, uint physicalLength, int growLength)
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
		*(int*)a = (int)((nint)nyd(physicalLength, growLength) + 16);
		return a;
	}

	/// <summary>
	/// Reads the geometry pointer kept in the first 4 bytes of the slot.
	/// </summary>
	internal unsafe static Teigha.GraphicsInterface.OdMgViewportGeometry* ohf(bkm* a)
	{
		return (Teigha.GraphicsInterface.OdMgViewportGeometry*)(*(int*)a);
	}

	/// <summary>
	/// ohh and ohj forward to xre and xrf on the counter 8 bytes into the object, like obs and obu.
	/// </summary>
	internal unsafe static int ohh(bkn* a)
	{
		return xre((OdRefCounter*)((nint)a + 8));
	}

	internal unsafe static void ohj(bkn* a)
	{
		xrf((OdRefCounter*)((nint)a + 8));
	}

	/// <summary>
	/// Copies the start point and direction into managed values and forwards numPoints to RowOfDots
	/// unchanged.
	/// </summary>
	internal unsafe static void ohk(Teigha.GraphicsInterface.bko* a, int numPoints, OdGePoint3d* startPoint, OdGeVector3d* dirToNextPoint)
	{
		Teigha.Geometry.Vector3d vector3d = new Teigha.Geometry.Vector3d(dirToNextPoint);
		Teigha.Geometry.Point3d point3d = new Teigha.Geometry.Point3d(startPoint);
		opf((bky*)((nint)a + 4)).RowOfDots(numPoints, point3d, vector3d);
	}

	/// <summary>
	/// Copies each optional per-point array into a managed collection; a null pointer leaves that
	/// collection null. Colors are read as 4-byte ints, transparencies advance 4 bytes and normals
	/// 24 bytes (three doubles) per point.
	/// </summary>
	internal unsafe static void ohl(Teigha.GraphicsInterface.bko* a, int numPoints, OdGePoint3d* vertexList, OdCmEntityColor* pColors, OdCmTransparency* pTransparency, OdGeVector3d* pNormals, int* pSubEntMarkers, int nPointSize)
	{
		Teigha.Geometry.Vector3dCollection vector3dCollection = null;
		Teigha.Colors.EntityColorCollection entityColorCollection = null;
		int num = 0;
		OdGeVector3d* ptr;
		int num2;
		OdCmTransparency* ptr2;
		Teigha.Colors.TransparencyCollection transparencyCollection = null;
		Teigha.Geometry.IntPtrCollection intPtrCollection = null;
		// With numPoints of zero or less each loop is skipped, so the collection is created but
		// stays empty.
		if (pColors != null)
		{
			entityColorCollection = new Teigha.Colors.EntityColorCollection();
			num = 0;
			if (num < numPoints)
			{
				do
				{
					Teigha.Colors.EntityColor entityColor = new Teigha.Colors.EntityColor(*(int*)(num * 4 + (nint)pColors));
					entityColorCollection.Add(entityColor);
					num++;
				}
				while (num < numPoints);
			}
		}
		if (pTransparency != null)
		{
			transparencyCollection = new Teigha.Colors.TransparencyCollection();
			if (0 < numPoints)
			{
				ptr2 = pTransparency;
				num2 = numPoints;
				do
				{
					Teigha.Colors.Transparency transparency = new Teigha.Colors.Transparency(ptr2);
					transparencyCollection.Add(transparency);
					ptr2 = (OdCmTransparency*)((nint)ptr2 + 4);
					num2--;
				}
				while (num2 != 0);
			}
		}
		if (pNormals != null)
		{
			vector3dCollection = new Teigha.Geometry.Vector3dCollection();
			if (0 < numPoints)
			{
				ptr = pNormals;
				num2 = numPoints;
				do
				{
					Teigha.Geometry.Vector3d vector3d = new Teigha.Geometry.Vector3d(ptr);
					vector3dCollection.Add(vector3d);
					ptr = (OdGeVector3d*)((nint)ptr + 24);
					num2--;
				}
				while (num2 != 0);
			}
		}
		if (pSubEntMarkers != null)
		{
			// Marker values are not copied element by element; the pointer and count go to
			// IntPtrCollection together.
			intPtrCollection = new Teigha.Geometry.IntPtrCollection((nint*)pSubEntMarkers, numPoints);
		}
		// Picks the overload. With no transparency and a point size of 0 or less, it uses the
		// color or no-color overload, depending on pColors. Otherwise it uses the full overload
		// with point size. Example: colors present, no transparency, size 0 takes the color
		// overload; the same input with size 2 takes the full overload with a null transparency
		// collection.
		if (pTransparency == null && nPointSize <= 0)
		{
			if (pColors != null)
			{
				opf((bky*)((nint)a + 4)).Polypoint(new Teigha.Geometry.Point3dCollection(numPoints, vertexList), entityColorCollection, vector3dCollection, intPtrCollection);
			}
			else
			{
				opf((bky*)((nint)a + 4)).Polypoint(new Teigha.Geometry.Point3dCollection(numPoints, vertexList), vector3dCollection, intPtrCollection);
			}
		}
		else
		{
			opf((bky*)((nint)a + 4)).Polypoint(new Teigha.Geometry.Point3dCollection(numPoints, vertexList), entityColorCollection, transparencyCollection, vector3dCollection, intPtrCollection, nPointSize);
		}
	}

	/// <summary>
	/// Empty: the argument is ignored.
	/// </summary>
	internal unsafe static void ohm(Teigha.GraphicsInterface.bko* a, bcn* A_0)
	{
	}

	/// <summary>
	/// Builds an ImageBGRA32 from the two 32-bit values at offsets 4 and 8 and the pixel pointer at
	/// offset 0; the pixels are referenced, not copied. It then forwards it with the vectors and
	/// the cast transparency mode.
	/// </summary>
	internal unsafe static void ohn(Teigha.GraphicsInterface.bko* a, OdGiImageBGRA32* img, OdGePoint3d* origin, OdGeVector3d* uVec, OdGeVector3d* vVec, OdGiRasterImage.TransparencyMode trpMode)
	{
		uint num4 = *(uint*)((nint)img + 4);
		uint num3 = *(uint*)((nint)img + 8);
		IntPtr intPtr = new IntPtr(*(int*)img);
		Teigha.Geometry.Vector3d vector3d = new Teigha.Geometry.Vector3d(uVec);
		Teigha.Geometry.Vector3d vector3d2 = new Teigha.Geometry.Vector3d(vVec);
		Teigha.Geometry.Point3d point3d = new Teigha.Geometry.Point3d(origin);
		opf((bky*)((nint)a + 4)).Image(new Teigha.GraphicsInterface.ImageBGRA32(num4, num3, intPtr), point3d, vector3d, vector3d2, (TransparencyMode)trpMode);
	}

	/// <summary>
	/// Takes a two-point array: the second point starts 24 bytes past the first, three doubles on,
	/// and the line runs from the first to the second.
	/// </summary>
	internal unsafe static void oho(Teigha.GraphicsInterface.bko* a, OdGePoint3d* points)
	{
		Teigha.Geometry.Point3d point3d = new Teigha.Geometry.Point3d((OdGePoint3d*)((nint)points + 24));
		Teigha.Geometry.Point3d point3d2 = new Teigha.Geometry.Point3d(points);
		opf((bky*)((nint)a + 4)).WorldLine(point3d2, point3d);
	}

	internal unsafe static void ohp(Teigha.GraphicsInterface.bko* a)
	{
		opf((bky*)((nint)a + 4)).PopClipBoundary();
	}

	/// <summary>
	/// Wraps the native boundary without copying it, passing false as the second constructor
	/// argument, then pushes it; ohp pops the most recent one.
	/// </summary>
	internal unsafe static void ohq(Teigha.GraphicsInterface.bko* a, OdGiClipBoundary* pBoundary)
	{
		IntPtr intPtr = new IntPtr((void*)pBoundary);
		Teigha.GraphicsInterface.ClipBoundary clipBoundary = new Teigha.GraphicsInterface.ClipBoundary(intPtr, false);
		opf((bky*)((nint)a + 4)).PushClipBoundary(clipBoundary);
	}

	/// <summary>
	/// Gets a managed Drawable wrapper for the native drawable through RXObject.Create with false.
	/// The cast through object throws if the wrapper is not a Drawable.
	/// </summary>
	internal unsafe static void ohr(Teigha.GraphicsInterface.bko* a, OdGiDrawable* pDrawable)
	{
		IntPtr intPtr = new IntPtr((void*)pDrawable);
		Teigha.GraphicsInterface.Drawable drawable = (Teigha.GraphicsInterface.Drawable)(object)Teigha.Runtime.RXObject.Create(intPtr, false);
		opf((bky*)((nint)a + 4)).Draw(drawable);
	}

	/// <summary>
	/// The ray starts at basePoint and passes through throughPoint; note that the arguments are
	/// built in reverse order but passed as (base, through).
	/// </summary>
	internal unsafe static void ohu(Teigha.GraphicsInterface.bko* a, OdGePoint3d* basePoint, OdGePoint3d* throughPoint)
	{
		Teigha.Geometry.Point3d p = new Teigha.Geometry.Point3d(throughPoint);
		Teigha.Geometry.Point3d p2 = new Teigha.Geometry.Point3d(basePoint);
		opf((bky*)((nint)a + 4)).Ray(p2, p);
	}
}
