/*
 * Connects native field evaluation, evaluator loading, geometry overrule and grip data callbacks
 * to managed Teigha objects, and supplies the pointer, array and handle helpers they rely on.
 * Evaluator, loader and overrule objects carry a GCHandle slot at a fixed offset: 4 bytes for
 * evaluators and loaders, 20 for geometry overrules. Each slot is allocated with a null target,
 * filled by a setter, read by the callbacks, and finally freed and zeroed, so the target has to be
 * set before a callback reads it. Evaluator and overrule callbacks wrap their native arguments,
 * call the managed object, and turn a Teigha exception into its ErrorStatus as the result code.
 * Grip callbacks instead get their managed GripData either from the app data or by wrapping the
 * native grip data. Arrays keep a 16-byte header in front of their data, which the free,
 * shared-check and header accessors reach by stepping back from the data pointer.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;

internal partial class Module1
{
  /// <summary>
  /// Placement form of new: no memory is allocated, the caller's storage at place is returned as
  /// is, and size is not read.
  /// </summary>
  internal static unsafe void* @new(uint size, void* place, fd.__clr_placement_new_t tag)
  {
    return place;
  }

  /// <summary>
  /// Matching placement delete; it frees nothing because the storage belongs to whoever supplied
  /// it.
  /// </summary>
  internal static unsafe void delete(void* ptr, void* place, fd.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Reads the raw object pointer held in the wrapper's first slot; no reference count changes
  /// here.
  /// </summary>
  internal static unsafe OdDbFcf* shg(aog* @this)
  {
    return *(OdDbFcf**)@this;
  }

  /// <summary>
  /// Clears the held pointer first so shl starts from an empty wrapper, then passes shl the object
  /// read from pObject's first slot.
  /// </summary>
  internal static unsafe aog* shi(aog* @this, OdRxObjectPtr* pObject)
  {
    *(OdDbFcf**)@this = (OdDbFcf*)null;
    shl(@this, *(OdDbFcf**)pObject);
    return @this;
  }

  internal static unsafe OdDbDimStyleTableRecord* shj(awt* @this)
  {
    return *(OdDbDimStyleTableRecord**)@this;
  }

  /// <summary>
  /// Same empty-then-assign pattern as shi, routed through rrd.
  /// </summary>
  internal static unsafe awt* rqy(awt* @this, OdBaseObjectPtr* pObject)
  {
    *(OdDbDimStyleTableRecord**)@this = (OdDbDimStyleTableRecord*)null;
    rrd(@this, *(OdDbDimStyleTableRecord**)pObject);
    return @this;
  }

  internal static unsafe void* @new(uint size, void* place, ew.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, ew.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Forwards to xqw, treating the field value as an OdValue.
  /// </summary>
  internal static unsafe void sho(OdFieldValue* @this)
  {
    xqw((OdValue*)@this);
  }

  /// <summary>
  /// Initialize callback: the managed FieldEvaluator is reached through the GCHandle stored 4 bytes
  /// into the native object (see sij), and the native field is wrapped with RXObject.Create before
  /// the call.
  /// </summary>
  internal static unsafe OdResult shr(Teigha.DatabaseServices.OdMgFieldEvaluator* @this, OdDbField* pField)
  {
    try
    {
      sij((cby*)((byte*)@this + 4)).Initialize((Teigha.DatabaseServices.Field)RXObject.Create((OdRxObject*)pField));
      // Zero means success; a Teigha exception becomes its ErrorStatus so the failure crosses back
      // as a result code, while exceptions of any other type are not caught here.
      return (OdResult)0;
    }
    catch (Teigha.Runtime.Exception ex)
    {
      return (OdResult)ex.ErrorStatus;
    }
  }

  /// <summary>
  /// Compile callback. The managed result writes through a FieldResultImp that wraps pResult; it is
  /// built before the try, so a failure in its constructor is not turned into a result code.
  /// </summary>
  internal static unsafe OdResult shs(Teigha.DatabaseServices.OdMgFieldEvaluator* @this, OdDbField* pField, OdDbDatabase* pDb, OdFdFieldResult* pResult)
  {
    Teigha.DatabaseServices.FieldResultImp fieldResultImp = new Teigha.DatabaseServices.FieldResultImp(pResult);
    try
    {
      sij((cby*)((byte*)@this + 4)).Compile((Teigha.DatabaseServices.Field)RXObject.Create((OdRxObject*)pField), (Teigha.DatabaseServices.Database)RXObject.Create((OdRxObject*)pDb), fieldResultImp);
      return (OdResult)0;
    }
    catch (Teigha.Runtime.Exception ex)
    {
      return (OdResult)ex.ErrorStatus;
    }
  }

  /// <summary>
  /// Evaluate callback: same path as shs, with the native context flags passed on unchanged as
  /// nContext.
  /// </summary>
  internal static unsafe OdResult sht(Teigha.DatabaseServices.OdMgFieldEvaluator* @this, OdDbField* pField, int nContext, OdDbDatabase* pDb, OdFdFieldResult* pResult)
  {
    Teigha.DatabaseServices.FieldResultImp fieldResultImp = new Teigha.DatabaseServices.FieldResultImp(pResult);
    try
    {
      sij((cby*)((byte*)@this + 4)).Evaluate((Teigha.DatabaseServices.Field)RXObject.Create((OdRxObject*)pField), nContext, (Teigha.DatabaseServices.Database)RXObject.Create((OdRxObject*)pDb), fieldResultImp);
      return (OdResult)0;
    }
    catch (Teigha.Runtime.Exception ex)
    {
      return (OdResult)ex.ErrorStatus;
    }
  }

  /// <summary>
  /// Lookup by id: kcr exposes the OdString's characters, which are copied into a managed string;
  /// the managed loader in the GCHandle at offset 4 picks the evaluator, and that evaluator's
  /// native pointer is returned.
  /// </summary>
  internal static unsafe OdFdFieldEvaluator* shv(Teigha.DatabaseServices.OdMgFieldEvaluatorLoader* @this, OdString* pszEvalId)
  {
    char* ptr = (char*)kcr(pszEvalId);
    return sic((cbv*)((byte*)@this + 4)).GetEvaluator(new string(ptr)).GetImpObj();
  }

  /// <summary>
  /// Like shv, but the loader can also match on the field, which is wrapped with false as second
  /// argument; text is passed by ref, yet any change the loader makes stays in the local and never
  /// reaches pszEvalId.
  /// </summary>
  internal static unsafe OdFdFieldEvaluator* shw(Teigha.DatabaseServices.OdMgFieldEvaluatorLoader* @this, OdDbField* pField, OdString* pszEvalId)
  {
    IntPtr field = (IntPtr)pField;
    string text = new string((char*)kcr(pszEvalId));
    return sic((cbv*)((byte*)@this + 4)).FindEvaluator(new Teigha.DatabaseServices.Field(field, false), ref text).GetImpObj();
  }

  internal static unsafe Teigha.DatabaseServices.OdMgFieldEvaluatorLoader* shx(cbt* @this)
  {
    return *(Teigha.DatabaseServices.OdMgFieldEvaluatorLoader**)@this;
  }

  /// <summary>
  /// Hands the reference counter located 8 bytes into the object to xre and returns its int result.
  /// </summary>
  internal static unsafe int shz(cbu* @this)
  {
    return xre((OdRefCounter*)((byte*)@this + 8));
  }

  /// <summary>
  /// Same counter at offset 8, passed to xrf.
  /// </summary>
  internal static unsafe void sib(cbu* @this)
  {
    xrf((OdRefCounter*)((byte*)@this + 8));
  }

  /// <summary>
  /// Reads the GCHandle in the first slot and casts its target to the managed loader; the slot must
  /// hold a live handle from skt, a null target yields null, and a target of another type makes the
  /// cast throw.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Teigha.DatabaseServices.FieldEvaluatorLoader sic(cbv* @this)
  {
    IntPtr address = *(IntPtr*)@this;
    return (Teigha.DatabaseServices.FieldEvaluatorLoader)((GCHandle)address).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe cbv* sid(cbv* @this, Teigha.DatabaseServices.FieldEvaluatorLoader t)
  {
    IntPtr address = *(IntPtr*)@this;
    GCHandle handle = (GCHandle)address;
    handle.Target = t;
    return @this;
  }

  internal static unsafe Teigha.DatabaseServices.OdMgFieldEvaluator* sie(cbw* @this)
  {
    return *(Teigha.DatabaseServices.OdMgFieldEvaluator**)@this;
  }

  /// <summary>
  /// Same counter layout as shz, at offset 8.
  /// </summary>
  internal static unsafe int sig(cbx* @this)
  {
    return xre((OdRefCounter*)((byte*)@this + 8));
  }

  internal static unsafe void sii(cbx* @this)
  {
    xrf((OdRefCounter*)((byte*)@this + 8));
  }

  /// <summary>
  /// Evaluator counterpart of sic, used by shr, shs and sht to reach the managed FieldEvaluator.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Teigha.DatabaseServices.FieldEvaluator sij(cby* @this)
  {
    IntPtr address = *(IntPtr*)@this;
    return (Teigha.DatabaseServices.FieldEvaluator)((GCHandle)address).Target;
  }

  /// <summary>
  /// Sets the evaluator as target of the handle that skw stored.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe cby* sik(cby* @this, Teigha.DatabaseServices.FieldEvaluator t)
  {
    IntPtr address = *(IntPtr*)@this;
    GCHandle handle = (GCHandle)address;
    handle.Target = t;
    return @this;
  }

  /// <summary>
  /// Frees the buffer through sir at its header, which sits 16 bytes (four uints) before the stored
  /// data pointer.
  /// </summary>
  internal static unsafe void sil(cbz* @this)
  {
    sir(*(uint**)@this - 4);
  }

  /// <summary>
  /// Sets up an empty array: a growLength of 0 becomes 8, sis allocates the block, and the stored
  /// pointer lands 16 bytes past the block's start, so the header stays in front of the data where
  /// siw and six find it.
  /// </summary>
  internal static unsafe cbz* sim(cbz* @this, uint physicalLength, int growLength)
  {
    *(int*)@this = 0;
    growLength = ((growLength != 0) ? growLength : 8);
    *(byte**)@this = (byte*)sis(physicalLength, growLength) + 16;
    return @this;
  }

  internal static unsafe OdDbField* sio(aum* @this)
  {
    return *(OdDbField**)@this;
  }

  /// <summary>
  /// Same empty-then-assign pattern as shi for fields, via sjd.
  /// </summary>
  internal static unsafe aum* siq(aum* @this, OdRxObjectPtr* pObject)
  {
    *(OdDbField**)@this = (OdDbField*)null;
    sjd(@this, *(OdDbField**)pObject);
    return @this;
  }

  /// <summary>
  /// Inverse of six: from a buffer header, steps 16 bytes forward to the first element.
  /// </summary>
  internal static unsafe aum* sit(cbz.Buffer* @this)
  {
    return (aum*)((byte*)@this + 16);
  }

  /// <summary>
  /// True when xre on the counter in the header, 16 bytes before the data, returns more than 1; a
  /// count of 1 gives false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool siw(cbz* @this)
  {
    return xre((OdRefCounter*)(*(byte**)@this - 16)) > 1;
  }

  internal static unsafe cbz.Buffer* six(cbz* @this)
  {
    return (cbz.Buffer*)(*(byte**)@this - 16);
  }

  /// <summary>
  /// Constant false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool sjh()
  {
    return false;
  }

  /// <summary>
  /// Runs sjl on numObjects entries from last to first, so 3 entries are handled at indexes 2, 1,
  /// 0. The outer check matters: with a count of 0, the unsigned decrement would otherwise wrap.
  /// </summary>
  internal static unsafe void sji(aum* objects, uint numObjects)
  {
    if (numObjects > 0)
    {
      aum* ptr = objects + numObjects;
      while (true)
      {
        numObjects--;
        ptr--;
        sjl(ptr);
        if (numObjects == 0)
        {
          break;
        }
      }
    }
  }

  internal static unsafe OdDbField* adpt(aum* @this)
  {
    return *(OdDbField**)@this;
  }

  /// <summary>
  /// Identity; returns its argument.
  /// </summary>
  internal static unsafe aum* sjp(aum* _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// Stores pObject directly in the first slot, with no call made on it.
  /// </summary>
  internal static unsafe cbt* sjr(cbt* @this, Teigha.DatabaseServices.OdMgFieldEvaluatorLoader* pObject, OdRxObjMod modifier)
  {
    *(Teigha.DatabaseServices.OdMgFieldEvaluatorLoader**)@this = pObject;
    return @this;
  }

  /// <summary>
  /// Releases memory with odrxFree.
  /// </summary>
  internal static unsafe void sjs(void* p)
  {
    odrxFree(p);
  }

  internal static unsafe cbw* sju(cbw* @this, Teigha.DatabaseServices.OdMgFieldEvaluator* pObject, OdRxObjMod modifier)
  {
    *(Teigha.DatabaseServices.OdMgFieldEvaluator**)@this = pObject;
    return @this;
  }

  internal static unsafe void sjv(void* p)
  {
    odrxFree(p);
  }

  /// <summary>
  /// Passes the evaluator to xri as an OdRxObject.
  /// </summary>
  internal static unsafe void skm(OdFdFieldEvaluator* @this)
  {
    xri((OdRxObject*)@this);
  }

  internal static unsafe void skp(OdFdFieldEvaluatorLoader* @this)
  {
    xri((OdRxObject*)@this);
  }

  internal static unsafe void skr(void* p)
  {
    odrxFree(p);
  }

  /// <summary>
  /// Frees the GCHandle and zeroes the slot; it must come after the last sic, because converting
  /// the zeroed value back to a GCHandle throws.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void sks(cbv* @this)
  {
    IntPtr address = *(IntPtr*)@this;
    ((GCHandle)address).Free();
    *(int*)@this = 0;
  }

  /// <summary>
  /// Allocates a handle with a null target and writes it into the slot; sid fills the target later.
  /// A normal handle keeps its target alive until sks frees it.
  /// </summary>
  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe cbv* skt(cbv* @this)
  {
    IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
    *(void**)@this = handle.ToPointer();
    return @this;
  }

  internal static unsafe void sku(void* p)
  {
    odrxFree(p);
  }

  /// <summary>
  /// Evaluator counterpart of sks; must follow the last sij call.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void skv(cby* @this)
  {
    IntPtr address = *(IntPtr*)@this;
    ((GCHandle)address).Free();
    *(int*)@this = 0;
  }

  /// <summary>
  /// Evaluator counterpart of skt; sik fills the target afterwards.
  /// </summary>
  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe cby* skw(cby* @this)
  {
    IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
    *(void**)@this = handle.ToPointer();
    return @this;
  }

  internal static unsafe void* @new(uint size, void* place, kf.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void* @new(uint size, void* place, rw.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe OdFileDependencyInfo* skx(bsn* @this)
  {
    return *(OdFileDependencyInfo**)@this;
  }

  /// <summary>
  /// Starts the holder empty with a null pointer.
  /// </summary>
  internal static unsafe bsn* skz(bsn* @this)
  {
    *(OdFileDependencyInfo**)@this = (OdFileDependencyInfo*)null;
    return @this;
  }

  internal static unsafe void* @new(uint size, void* place, mn.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void* @new(uint size, void* place, qv.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, qv.__clr_placement_new_t tag)
  {
  }

  internal static unsafe OdDbFormattedTableData* slc(asn* @this)
  {
    return *(OdDbFormattedTableData**)@this;
  }

  /// <summary>
  /// Same empty-then-assign pattern as shi, via slg.
  /// </summary>
  internal static unsafe asn* sle(asn* @this, OdRxObjectPtr* pObject)
  {
    *(OdDbFormattedTableData**)@this = (OdDbFormattedTableData*)null;
    slg(@this, *(OdDbFormattedTableData**)pObject);
    return @this;
  }

  internal static unsafe void* @new(uint size, void* place, rr.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void* @new(uint size, void* place, cg.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, cg.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Writes the subentity type into the first 4 bytes of the id.
  /// </summary>
  internal static unsafe void slh(OdDbSubentId* @this, OdDb.SubentType type)
  {
    *(OdDb.SubentType*)@this = type;
  }

  /// <summary>
  /// The index sits 4 bytes in, after the type.
  /// </summary>
  internal static unsafe void sli(OdDbSubentId* @this, int index)
  {
    *(int*)((byte*)@this + 4L) = index;
  }

  /// <summary>
  /// The path begins with the part returned here at offset 0; slk gives the subentity id 4 bytes
  /// later.
  /// </summary>
  internal static unsafe zm* slj(OdDbFullSubentPath* @this)
  {
    return (zm*)@this;
  }

  internal static unsafe OdDbSubentId* slk(OdDbFullSubentPath* @this)
  {
    return (OdDbSubentId*)((byte*)@this + 4L);
  }

  /// <summary>
  /// Calls sfe with the index, then steps 12 bytes per entry, so index 2 yields the address 24
  /// bytes past the data start.
  /// </summary>
  internal static unsafe OdDbFullSubentPath* adpr(abj* @this, uint index)
  {
    sfe(@this, index);
    return (OdDbFullSubentPath*)(*(byte**)@this + 12 * index);
  }

  internal static unsafe void* @new(uint size, void* place, kv.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, kv.__clr_placement_new_t tag)
  {
  }

  internal static unsafe OdDbGeoData* slm(apn* @this)
  {
    return *(OdDbGeoData**)@this;
  }

  internal static unsafe apn* slo(apn* @this, OdRxObjectPtr* pObject)
  {
    *(OdDbGeoData**)@this = (OdDbGeoData*)null;
    slq(@this, *(OdDbGeoData**)pObject);
    return @this;
  }

  internal static unsafe void* @new(uint size, void* place, ka.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, ka.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Intersection callback: the managed GeometryOverrule comes from the GCHandle 20 bytes into the
  /// native overrule, points is wrapped from its native address, and both graphics markers are
  /// widened to IntPtr.
  /// </summary>
  internal static unsafe OdResult slr(Teigha.DatabaseServices.MgGeometryOverrule* @this, OdDbEntity* pThisEnt, OdDbEntity* pEnt, OdDb.Intersect intType, abq* points, int thisGsMarker, int otherGsMarker)
  {
    try
    {
      sma((ccd*)((byte*)@this + 20)).IntersectWith((Teigha.DatabaseServices.Entity)RXObject.Create((OdRxObject*)pThisEnt), (Teigha.DatabaseServices.Entity)RXObject.Create((OdRxObject*)pEnt), (Teigha.DatabaseServices.Intersect)intType, new Teigha.Geometry.Point3dCollection(new IntPtr((void*)points), false), new IntPtr(thisGsMarker), new IntPtr(otherGsMarker));
      return (OdResult)0;
    }
    catch (Teigha.Runtime.Exception ex)
    {
      return (OdResult)ex.ErrorStatus;
    }
  }

  /// <summary>
  /// Overload with a projection plane, which pnz wraps with false before Plane.Create; the error
  /// handling matches the overload above.
  /// </summary>
  internal static unsafe OdResult slr(Teigha.DatabaseServices.MgGeometryOverrule* @this, OdDbEntity* pThisEnt, OdDbEntity* pEnt, OdDb.Intersect intType, OdGePlane* projPlane, abq* points, int thisGsMarker, int otherGsMarker)
  {
    try
    {
      sma((ccd*)((byte*)@this + 20)).IntersectWith((Teigha.DatabaseServices.Entity)RXObject.Create((OdRxObject*)pThisEnt), (Teigha.DatabaseServices.Entity)RXObject.Create((OdRxObject*)pEnt), (Teigha.DatabaseServices.Intersect)intType, Teigha.Geometry.Plane.Create(pnz(projPlane, false)), new Teigha.Geometry.Point3dCollection(new IntPtr((void*)points), false), new IntPtr(thisGsMarker), new IntPtr(otherGsMarker));
      return (OdResult)0;
    }
    catch (Teigha.Runtime.Exception ex)
    {
      return (OdResult)ex.ErrorStatus;
    }
  }

  /// <summary>
  /// Forwards to acbq with the overrule viewed as OdDbGeometryOverrule, without going through the
  /// managed object.
  /// </summary>
  internal static unsafe OdResult slt(Teigha.DatabaseServices.MgGeometryOverrule* @this, OdDbEntity* pThisEnt, OdDbEntity* pEnt, OdDb.Intersect intType, abq* points, int thisGsMarker, int otherGsMarker)
  {
    return acbq((OdDbGeometryOverrule*)@this, pThisEnt, pEnt, intType, points, thisGsMarker, otherGsMarker);
  }

  internal static unsafe OdResult slt(Teigha.DatabaseServices.MgGeometryOverrule* @this, OdDbEntity* pThisEnt, OdDbEntity* pEnt, OdDb.Intersect intType, OdGePlane* projPlane, abq* points, int thisGsMarker, int otherGsMarker)
  {
    return acbq((OdDbGeometryOverrule*)@this, pThisEnt, pEnt, intType, projPlane, points, thisGsMarker, otherGsMarker);
  }

  /// <summary>
  /// Forwards the extents request to acbr in the same way.
  /// </summary>
  internal static unsafe OdResult slu(Teigha.DatabaseServices.MgGeometryOverrule* @this, OdDbEntity* pSubject, OdGeExtents3d* extents)
  {
    return acbr((OdDbGeometryOverrule*)@this, pSubject, extents);
  }

  internal static unsafe Teigha.DatabaseServices.MgGeometryOverrule* slv(ccb* @this)
  {
    return *(Teigha.DatabaseServices.MgGeometryOverrule**)@this;
  }

  /// <summary>
  /// For this layout, the reference counter sits 24 bytes in.
  /// </summary>
  internal static unsafe int slx(ccc* @this)
  {
    return xre((OdRefCounter*)((byte*)@this + 24));
  }

  internal static unsafe void slz(ccc* @this)
  {
    xrf((OdRefCounter*)((byte*)@this + 24));
  }

  /// <summary>
  /// Reads the overrule handle; both slr overloads call it at offset 20.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Teigha.DatabaseServices.GeometryOverrule sma(ccd* @this)
  {
    IntPtr address = *(IntPtr*)@this;
    return (Teigha.DatabaseServices.GeometryOverrule)((GCHandle)address).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe ccd* smb(ccd* @this, Teigha.DatabaseServices.GeometryOverrule t)
  {
    IntPtr address = *(IntPtr*)@this;
    GCHandle handle = (GCHandle)address;
    handle.Target = t;
    return @this;
  }

  /// <summary>
  /// Sets the int flag 8 bytes into the object to 1; smg clears the same flag to 0.
  /// </summary>
  internal static unsafe void smf(cce* @this)
  {
    *(int*)((byte*)@this + 8) = 1;
  }

  internal static unsafe void smg(cce* @this)
  {
    *(int*)((byte*)@this + 8) = 0;
  }

  internal static unsafe ccb* smk(ccb* @this, Teigha.DatabaseServices.MgGeometryOverrule* pObject, OdRxObjMod modifier)
  {
    *(Teigha.DatabaseServices.MgGeometryOverrule**)@this = pObject;
    return @this;
  }

  internal static unsafe void sml(void* p)
  {
    odrxFree(p);
  }

  /// <summary>
  /// Both smp and smr hand the object to smt viewed as cce.
  /// </summary>
  internal static unsafe void smp(ccc* @this)
  {
    smt((cce*)@this);
  }

  internal static unsafe void smr(Teigha.DatabaseServices.MgGeometryOverrule* @this)
  {
    smt((cce*)@this);
  }

  /// <summary>
  /// Passes the overrule to aabd as an OdRxOverrule.
  /// </summary>
  internal static unsafe void smu(OdDbGeometryOverrule* @this)
  {
    aabd((OdRxOverrule*)@this);
  }

  internal static unsafe void smv(void* p)
  {
    odrxFree(p);
  }

  /// <summary>
  /// Frees the overrule handle and zeroes its slot; must follow the last sma call.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void smw(ccd* @this)
  {
    IntPtr address = *(IntPtr*)@this;
    ((GCHandle)address).Free();
    *(int*)@this = 0;
  }

  /// <summary>
  /// Allocates a null-target handle for smb to fill.
  /// </summary>
  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe ccd* smz(ccd* @this)
  {
    IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
    *(void**)@this = handle.ToPointer();
    return @this;
  }

  internal static unsafe void* @new(uint size, void* place, fv.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, fv.__clr_placement_new_t tag)
  {
  }

  internal static unsafe OdDbGeoPositionMarker* snb(ccm* @this)
  {
    return *(OdDbGeoPositionMarker**)@this;
  }

  /// <summary>
  /// Same empty-then-assign pattern, via snf.
  /// </summary>
  internal static unsafe ccm* snd(ccm* @this, OdRxObjectPtr* pObject)
  {
    *(OdDbGeoPositionMarker**)@this = (OdDbGeoPositionMarker*)null;
    snf(@this, *(OdDbGeoPositionMarker**)pObject);
    return @this;
  }

  internal static unsafe void* @new(uint size, void* place, ja.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, ja.__clr_placement_new_t tag)
  {
  }

  internal static unsafe OdDbGradientBackground* snh(atp* @this)
  {
    return *(OdDbGradientBackground**)@this;
  }

  /// <summary>
  /// Same empty-then-assign pattern, via snl.
  /// </summary>
  internal static unsafe atp* snj(atp* @this, OdRxObjectPtr* pObject)
  {
    *(OdDbGradientBackground**)@this = (OdDbGradientBackground*)null;
    snl(@this, *(OdDbGradientBackground**)pObject);
    return @this;
  }

  internal static unsafe void* @new(uint size, void* place, py.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, py.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Calls snt with the index, then returns the address of that element, one node pointer per step.
  /// </summary>
  internal static unsafe OdDbGraphNode** snp(acq* @this, uint arrayIndex)
  {
    snt(@this, arrayIndex);
    return *(OdDbGraphNode***)@this + arrayIndex;
  }

  internal static unsafe OdDbGraphNode** snr(acq* @this)
  {
    return *(OdDbGraphNode***)@this;
  }

  internal static unsafe void* @new(uint size, void* place, pl.__clr_placement_new_t tag)
  {
    return place;
  }

  /// <summary>
  /// The node's data pointer is kept 4 bytes in; snx writes the same slot.
  /// </summary>
  internal static unsafe void* snw(OdDbGraphNode* @this)
  {
    return *(void**)((byte*)@this + 4L);
  }

  internal static unsafe void snx(OdDbGraphNode* @this, void* pData)
  {
    *(void**)((byte*)@this + 4L) = pData;
  }

  /// <summary>
  /// Reads the graph pointer stored at offset 20 of the node.
  /// </summary>
  internal static unsafe OdDbGraph* soc(OdDbGraphNode* @this)
  {
    return *(OdDbGraph**)((byte*)@this + 20L);
  }

  /// <summary>
  /// Detaches: returns the held node and leaves the holder null, so the caller now holds the only
  /// copy of the pointer.
  /// </summary>
  internal static unsafe OdDbGraphNode* som(axr* @this)
  {
    OdDbGraphNode* result = *(OdDbGraphNode**)@this;
    *(OdDbGraphNode**)@this = (OdDbGraphNode*)null;
    return result;
  }

  /// <summary>
  /// Same empty-then-assign pattern, via spb.
  /// </summary>
  internal static unsafe axr* soo(axr* @this, OdRxObjectPtr* pObject)
  {
    *(OdDbGraphNode**)@this = (OdDbGraphNode*)null;
    spb(@this, *(OdDbGraphNode**)pObject);
    return @this;
  }

  /// <summary>
  /// Like adpv, but spi runs after snt and before the address is formed, so it has run before the
  /// caller writes through the returned pointer.
  /// </summary>
  internal static unsafe OdDbGraphNode** sot(acq* @this, uint index)
  {
    snt(@this, index);
    spi(@this);
    return *(OdDbGraphNode***)@this + index;
  }

  internal static unsafe OdDbGraphNode** adpv(acq* @this, uint index)
  {
    snt(@this, index);
    return *(OdDbGraphNode***)@this + index;
  }

  /// <summary>
  /// Same counter test as siw, applied to the node-pointer array.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool spc(acq* @this)
  {
    return xre((OdRefCounter*)(*(byte**)@this - 16)) > 1;
  }

  internal static unsafe OdDbGraphNode** spj(acq* @this)
  {
    return soy(@this);
  }

  /// <summary>
  /// Copies exactly 4 bytes, one element, from value into pElement; memmove also copes with
  /// overlapping ranges.
  /// </summary>
  internal static unsafe void spl(OdDbGraphNode** pElement, OdDbGraphNode** value)
  {
    memmove((void*)pElement, (void*)value, 4u);
  }

  /// <summary>
  /// The byte count is numElements shifted left by 2, so 3 elements move 12 bytes; memmove keeps
  /// overlapping ranges correct.
  /// </summary>
  internal static unsafe void spm(OdDbGraphNode** pDestination, OdDbGraphNode** pSource, uint numElements)
  {
    memmove((void*)pDestination, (void*)pSource, numElements << 2);
  }

  /// <summary>
  /// Stores may_use_realloc in the flag byte and zeroes the int 4 bytes in.
  /// </summary>
  internal static unsafe acq.reallocator* spp(acq.reallocator* @this, [MarshalAs(UnmanagedType.U1)] bool may_use_realloc)
  {
    *(bool*)@this = may_use_realloc;
    *(int*)((byte*)@this + 4) = 0;
    return @this;
  }

  /// <summary>
  /// Constant true.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool sps()
  {
    return true;
  }

  internal static unsafe OdDbGraphNode** spv(OdDbGraphNode** _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// Asks spy for a length of len plus d, passing true; len 5 with d 3 requests 8, and a negative d
  /// requests less.
  /// </summary>
  internal static unsafe void spw(acq* @this, uint logicalLength, uint len, int d)
  {
    spy(@this, len + (uint)d, true);
  }

  /// <summary>
  /// Empty; nothing is done to the given elements.
  /// </summary>
  internal static unsafe void spz(OdDbGraphNode** pDestination, uint numElements)
  {
  }

  internal static unsafe void* @new(uint size, void* place, fx.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, fx.__clr_placement_new_t tag)
  {
  }

  internal static unsafe void* @new(uint size, void* place, mu.__clr_placement_new_t tag)
  {
    return place;
  }

  internal static unsafe void delete(void* ptr, void* place, mu.__clr_placement_new_t tag)
  {
  }

  internal static unsafe void sqd(void* p)
  {
    odrxFree(p);
  }

  /// <summary>
  /// Zeroes the grip data: ints at offsets 0 and 4, three doubles from 8 to 31, then ints from 32
  /// through 76, 80 bytes in all.
  /// </summary>
  internal static unsafe OdDbGripData* kiv(OdDbGripData* @this)
  {
    *(int*)@this = 0;
    *(int*)((byte*)@this + 4L) = 0;
    *(double*)((byte*)@this + 8L) = 0.0;
    *(double*)((byte*)@this + 8L + 8L) = 0.0;
    *(double*)((byte*)@this + 8L + 16L) = 0.0;
    *(int*)((byte*)@this + 32L) = 0;
    *(int*)((byte*)@this + 36L) = 0;
    *(int*)((byte*)@this + 40L) = 0;
    *(int*)((byte*)@this + 44L) = 0;
    *(int*)((byte*)@this + 48L) = 0;
    *(int*)((byte*)@this + 52L) = 0;
    *(int*)((byte*)@this + 56L) = 0;
    *(int*)((byte*)@this + 60L) = 0;
    *(int*)((byte*)@this + 64L) = 0;
    *(int*)((byte*)@this + 68L) = 0;
    *(int*)((byte*)@this + 72L) = 0;
    *(int*)((byte*)@this + 76L) = 0;
    return @this;
  }

  /// <summary>
  /// The app data pointer lives at offset 0.
  /// </summary>
  internal static unsafe void sqe(OdDbGripData* @this, void* pAppData)
  {
    *(void**)@this = pAppData;
  }

  /// <summary>
  /// The class pointer goes at offset 4; the grip callbacks compare this slot with hpr.
  /// </summary>
  internal static unsafe void sqf(OdDbGripData* @this, OdRxClass* pClass)
  {
    *(OdRxClass**)((byte*)@this + 4L) = pClass;
  }

  /// <summary>
  /// Stores only the pointer to the alternate base point at offset 32; the point itself is not
  /// copied.
  /// </summary>
  internal static unsafe void sqm(OdDbGripData* @this, OdGePoint3d* altBasePt)
  {
    *(OdGePoint3d**)((byte*)@this + 32L) = altBasePt;
  }

  /// <summary>
  /// Status-change callback. When the class slot equals hpr, the managed object is looked up by srq
  /// 4 bytes into the app data block; otherwise the native grip data is wrapped in a new GripData
  /// through sry with false.
  /// </summary>
  internal static unsafe void sqr(OdDbGripData* pThis, OdDbStub* entId, OdDbGripOperations.GripStatus status)
  {
    Teigha.DatabaseServices.GripData gripData = null;
    if ((nint)(*(uint*)((byte*)pThis + 4L)) == (nint)hpr)
    {
      byte* ptr = *(byte**)pThis;
      // A null app data pointer leaves gripData null, so the call is skipped.
      if (ptr != null)
      {
        gripData = srq(ptr + 4);
      }
    }
    else
    {
      gripData = new Teigha.DatabaseServices.GripData(sry(pThis, false));
    }
    if (gripData != null)
    {
      gripData.OnGripStatusChanged(new Teigha.DatabaseServices.ObjectId((IntPtr)entId), (Teigha.DatabaseServices.GripData.Status)status);
    }
  }

  /// <summary>
  /// Hot-grip callback with the same lookup. Without a managed object it returns 1; otherwise
  /// OnHotGrip's return value is cast to the result code.
  /// </summary>
  internal static unsafe OdResult sqs(OdDbGripData* pThis, OdDbStub* entId, int iContextFlags)
  {
    Teigha.DatabaseServices.GripData gripData = null;
    if ((nint)(*(uint*)((byte*)pThis + 4L)) == (nint)hpr)
    {
      byte* ptr = *(byte**)pThis;
      if (ptr != null)
      {
        gripData = srq(ptr + 4);
      }
    }
    else
    {
      gripData = new Teigha.DatabaseServices.GripData(sry(pThis, false));
    }
    if (gripData == null)
    {
      return (OdResult)1;
    }
    return (OdResult)gripData.OnHotGrip(new Teigha.DatabaseServices.ObjectId((IntPtr)entId), (Teigha.DatabaseServices.GripData.Context)iContextFlags);
  }

  /// <summary>
  /// Hover callback: same lookup, and the same result of 1 when no managed object is found.
  /// </summary>
  internal static unsafe OdResult sqt(OdDbGripData* pThis, OdDbStub* entId, int iContextFlags)
  {
    Teigha.DatabaseServices.GripData gripData = null;
    if ((nint)(*(uint*)((byte*)pThis + 4L)) == (nint)hpr)
    {
      byte* ptr = *(byte**)pThis;
      if (ptr != null)
      {
        gripData = srq(ptr + 4);
      }
    }
    else
    {
      gripData = new Teigha.DatabaseServices.GripData(sry(pThis, false));
    }
    if (gripData == null)
    {
      return (OdResult)1;
    }
    return (OdResult)gripData.OnHover(new Teigha.DatabaseServices.ObjectId((IntPtr)entId), (Teigha.DatabaseServices.GripData.Context)iContextFlags);
  }

  /// <summary>
  /// Drawing callback: a null imageGripPoint becomes a null Point3d?, otherwise the point is read
  /// from the native pointer; the viewport draw is wrapped with false.
  /// </summary>
  internal static unsafe void squ(OdDbGripData* pThis, OdGiViewportDraw* pWd, OdDbStub* entId, OdDbGripOperations.DrawType type, OdGePoint3d* imageGripPoint, int gripSize)
  {
    Teigha.DatabaseServices.GripData gripData = null;
    if ((nint)(*(uint*)((byte*)pThis + 4L)) == (nint)hpr)
    {
      byte* ptr = *(byte**)pThis;
      if (ptr != null)
      {
        gripData = srq(ptr + 4);
      }
    }
    else
    {
      gripData = new Teigha.DatabaseServices.GripData(sry(pThis, false));
    }
    if (gripData != null)
    {
      gripData.ViewportDraw(new Teigha.GraphicsInterface.ImpViewportDraw((IntPtr)pWd, false), new Teigha.DatabaseServices.ObjectId((IntPtr)entId), (Teigha.DatabaseServices.GripData.DrawType)type, (imageGripPoint != null) ? ((Teigha.Geometry.Point3d?)new Teigha.Geometry.Point3d(imageGripPoint)) : ((Teigha.Geometry.Point3d?)null), gripSize);
    }
  }
}
