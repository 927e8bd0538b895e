/*
 * Bridges native database objects and managed code through small static helpers. Most helpers
 * treat a wrapper struct as one pointer kept in its first four bytes, read as an int. Getters cast
 * that int back to a typed pointer. Constructors either clear it and delegate, or store a pointer
 * directly. Array helpers index element storage through the stored pointer and reach a buffer
 * start 16 bytes below it. The largest group adapts a native OdMgDwgFiler to a managed DwgFiler: a
 * GCHandle slot 4 bytes into the native object is created by rvf, filled by rur, read by ruq on
 * every read or write call, and released by rve.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Teigha;
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using Teigha.DatabaseServices;
using Teigha.Geometry;

internal unsafe partial class Module1
{
  /// <summary>
  /// Reinterprets the wrapper's first four bytes as the dictionary pointer, so a wrapper cleared to
  /// 0 yields a null pointer.
  /// </summary>
  internal static unsafe OdDbDictionary* rjw(afg* a) => (OdDbDictionary*) *(int*) a;

  /// <summary>
  /// Clears the wrapper's slot to 0, then hands nlg the pointer value held in pObject's first four
  /// bytes. It returns the same wrapper address so calls can be chained.
  /// </summary>
  internal static unsafe afg* nlf(afg* a, OdRxObjectPtr* pObject)
  {
    *(int*) a = 0;
    nlg(a, *(int*) pObject);
    return a;
  }

  internal static unsafe OdDbDictionaryIterator* adnq(awd* a) => (OdDbDictionaryIterator*) *(int*) a;

  internal static unsafe OdDbObject* rjy(vu* a) => (OdDbObject*) *(int*) a;

  /// <summary>
  /// Follows the same clear-then-delegate steps as nlf, delegating to rkb.
  /// </summary>
  internal static unsafe vu* rjz(vu* a, OdRxObjectPtr* pObject)
  {
    *(int*) a = 0;
    rkb(a, *(int*) pObject);
    return a;
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, ok.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void* @new(uint __unnamed000, void* _Where, im.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, im.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe void rlm() => _atexit_m((delegate*<void>) &rln);

  /// <summary>
  /// Passes rmn the address 16 bytes below the stored pointer, which is the same address rmo
  /// reports as the buffer start.
  /// </summary>
  internal static unsafe void rlt(cac* a) => rmn(*(int*) a - 16);

  /// <summary>
  /// Returns the address of element index, with elements four bytes apart, counted from the pointer
  /// stored in the wrapper. For index 3 the result is the stored pointer plus 12.
  /// </summary>
  internal static unsafe vx* rlu(cac* a, uint index)
  {
    // Both rmp and rmq run before the address is computed, so the element pointer is read from the
    // wrapper only after they return.
    rmp(a, index);
    rmq(a);
    return (vx*) ((int) (index * 4U) + *(int*) a);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool rlx(ATL.cad* a) => *(int*) a == 0;

  internal static unsafe ATL.cae* rly(ATL.cad* a) => (ATL.cae*) *(int*) a;

  internal static unsafe IAcadObject* rlz(ATL.cad* a) => (IAcadObject*) *(int*) a;

  internal static unsafe OdDbObjectContextInterface* rmb(bzz* a) => (OdDbObjectContextInterface*) *(int*) a;

  /// <summary>
  /// Clears the slot, then passes the raw object pointer itself, not a value read out of another
  /// wrapper, to rmt.
  /// </summary>
  internal static unsafe bzz* rmd(bzz* a, OdRxObject* pObject)
  {
    *(int*) a = 0;
    rmt(a, pObject);
    return a;
  }

  /// <summary>
  /// This overload stores pObject directly with no further call; the OdRxObjMod argument only
  /// selects it. rmg, rmj, rof, lxh and ruu have the same form.
  /// </summary>
  internal static unsafe bzz* rmd(
    bzz* a,
    OdDbObjectContextInterface* pObject,
    OdRxObjMod __unnamed001)
  {
    *(int*) a = (int) pObject;
    return a;
  }

  internal static unsafe OdDbPaperOrientationPE* rme(ayg* a) => (OdDbPaperOrientationPE*) *(int*) a;

  internal static unsafe ayg* rmg(
    ayg* a,
    OdDbPaperOrientationPE* pObject,
    OdRxObjMod __unnamed001)
  {
    *(int*) a = (int) pObject;
    return a;
  }

  internal static unsafe OdDbAnnotativeObjectPE* rmh(ayh* a) => (OdDbAnnotativeObjectPE*) *(int*) a;

  internal static unsafe ayh* rmj(
    ayh* a,
    OdDbAnnotativeObjectPE* pObject,
    OdRxObjMod __unnamed001)
  {
    *(int*) a = (int) pObject;
    return a;
  }

  internal static unsafe OdDbObject* rmk(vu* a) => (OdDbObject*) *(int*) a;

  internal static unsafe OdDbObjectReactor* rml(vx* a) => (OdDbObjectReactor*) *(int*) a;

  /// <summary>
  /// Steps back 16 bytes from the stored element pointer to the buffer start. rnc adds the 16 back,
  /// so rnc(rmo(a)) gives the stored pointer again.
  /// </summary>
  internal static unsafe cac.Buffer* rmo(cac* a) => (cac.Buffer*) (*(int*) a - 16);

  internal static unsafe ATL.cab* rmr(ATL.cab* a)
  {
    *(int*) a = 0;
    return a;
  }

  internal static unsafe vx* rnc(cac.Buffer* a) => (vx*) ((nint) (IntPtr) a + 16L);

  /// <summary>
  /// Passes the address 16 bytes below the stored pointer to xre and is true only when the result
  /// is greater than 1. rrt applies the same test to cbe.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool rnd(cac* a) => xre(*(int*) a - 16) > 1;

  /// <summary>
  /// Calls rnn on each of numObjects four-byte elements in reverse order, last to first.
  /// </summary>
  internal static unsafe void rnh(vx* objects, uint numObjects)
  {
    // The early return is needed for zero elements because a do-while body runs once before its
    // test.
    if (numObjects == 0U)
      return;
    // Starts one element past the end. With numObjects 2 the pointer begins at objects+8, then
    // visits objects+4 and then objects.
    vx* numPtr = (vx*) ((int) (numObjects * 4U) + (nint) (IntPtr) objects);
    do
    {
      --numObjects;
      numPtr = (vx*) ((nint) numPtr - 4);
      rnn(numPtr);
    }
    while (numObjects > 0U);
  }

  internal static unsafe ATL.cad* rni(ATL.cad* a)
  {
    *(int*) a = 0;
    return a;
  }

  /// <summary>
  /// Always returns false, because 0 != 0 is a constant; rsb is the same.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool rnm() => 0 != 0;

  internal static unsafe OdDbObjectReactor* adpo(vx* a) => (OdDbObjectReactor*) *(int*) a;

  internal static unsafe vx* rnt(vx* _Arg) => _Arg;

  internal static unsafe void* @new(uint __unnamed000, void* _Where, rz.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, rz.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, hk.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, hk.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe OdDbObjectReactor* rnw(OdDbObjectReactor* a) => a;

  internal static unsafe void rnx(OdDbObjectReactor* a) => xri((OdRxObject*) a);

  /// <summary>
  /// Takes the pointer out of the wrapper: it reads the stored value, sets the slot to 0 and
  /// returns the old value, so the wrapper no longer refers to the reactor.
  /// </summary>
  internal static unsafe OdMgObjectReactor* rny(cay* a)
  {
    int num1 = *(int*) a;
    int num2 = 0;
    *(int*) a = num2;
    return (OdMgObjectReactor*) num1;
  }

  /// <summary>
  /// Hands xre the field 16 bytes into the object, viewed as an OdRefCounter. roc passes that same
  /// address to xrf.
  /// </summary>
  internal static unsafe int roa(caz* a) => xre((OdRefCounter*) ((nint) (IntPtr) a + 16L));

  internal static unsafe void roc(caz* a) => xrf((OdRefCounter*) ((nint) (IntPtr) a + 16L));

  internal static unsafe cay* rof(cay* a, OdMgObjectReactor* pObject, OdRxObjMod __unnamed001)
  {
    *(int*) a = (int) pObject;
    return a;
  }

  internal static unsafe void rog(void* p) => odrxFree(p);

  internal static unsafe void roo(void* p) => odrxFree(p);

  [DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe void rop(cba* a)
  {
    // Rebuilds the GCHandle from the int in the first four bytes and frees it. The slot is then
    // zeroed so the freed handle value does not linger; rve repeats this for cbj slots.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(int*) a);
    gcHandle.Free();
    *(int*) a = 0;
  }

  [DebuggerStepThrough]
  [System.Security.SecuritySafeCritical]
  internal static unsafe cba* roq(cba* a)
  {
    // Allocates a handle with no target yet and keeps its value as an int in the slot.
    IntPtr num = (IntPtr) GCHandle.Alloc((object) null);
    *(int*) a = (int) num.ToPointer();
    return a;
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, gp.__clr_placement_new_t __unnamed002) => _Where;

  /// <summary>
  /// Reads the reference type from bytes 4 to 7 of the typed id, which matches rox stepping through
  /// these ids eight bytes at a time.
  /// </summary>
  internal static unsafe OdDb.ReferenceType ror(OdDbTypedId* a) => (OdDb.ReferenceType) (*(int*) ((nint) a + 4L));

  internal static unsafe OdDbObjectId* ros(cbb* a, uint index)
  {
    // rpa(a, index) runs before indexing. Ids are four bytes apart, so index 2 lands 8 bytes past
    // the stored pointer.
    rpa(a, index);
    return (OdDbObjectId*) ((int) (index * 4U) + *(int*) a);
  }

  internal static unsafe int* rov(bkw* a, uint index)
  {
    // Works like ros, but over ints, and calls rpb first.
    rpb(a, index);
    return (int*) ((int) (index * 4U) + *(int*) a);
  }

  internal static unsafe OdDbTypedId* rox(cbc* a, uint index)
  {
    // Uses an eight-byte stride, so index 2 lands 16 bytes past the stored pointer; rpd(a, index)
    // runs first.
    rpd(a, index);
    return (OdDbTypedId*) ((int) (index * 8U) + *(int*) a);
  }

  /// <summary>
  /// Both buffer getters step back 16 bytes from the stored data pointer, as rmo does.
  /// </summary>
  internal static unsafe cbb.Buffer* roz(cbb* a) => (cbb.Buffer*) (*(int*) a - 16 /*0x10*/);

  internal static unsafe cbc.Buffer* rpc(cbc* a) => (cbc.Buffer*) (*(int*) a - 16 /*0x10*/);

  internal static unsafe void* @new(uint __unnamed000, void* _Where, mh.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, mh.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe OdDbPoint* rpk(awa* a) => (OdDbPoint*) *(int*) a;

  internal static unsafe awa* rpm(awa* a, OdRxObjectPtr* pObject)
  {
    *(int*) a = 0;
    rpo(a, *(int*) pObject);
    return a;
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, hl.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, hl.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe OdDbTextStyleTableRecord* rpq(awg* a) => (OdDbTextStyleTableRecord*) *(int*) a;

  internal static unsafe awg* rps(awg* a, OdBaseObjectPtr* pObject)
  {
    *(int*) a = 0;
    rpx(a, *(int*) pObject);
    return a;
  }

  internal static unsafe OdDbText* rpt(axo* a) => (OdDbText*) *(int*) a;

  internal static unsafe axo* rpv(axo* a, OdRxObjectPtr* pObject)
  {
    *(int*) a = 0;
    rpz(a, *(int*) pObject);
    return a;
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, hu.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, hu.__clr_placement_new_t A_2)
  {
  }

  /// <summary>
  /// Writes the stub pointer straight into the id's first four bytes and sets nothing else.
  /// </summary>
  internal static unsafe OdDbObjectId* rqa(OdDbObjectId* a, OdDbStub* objectId)
  {
    *(int*) a = (int) objectId;
    return a;
  }

  internal static unsafe ati* nxh(ati* a, OdRxObjectPtr* pObject)
  {
    *(int*) a = 0;
    rqc(a, *(int*) pObject);
    return a;
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, si.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, si.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe OdDbVisualStyle* rqe(apt* a) => (OdDbVisualStyle*) *(int*) a;

  internal static unsafe apt* rqg(apt* a, OdRxObjectPtr* pObject)
  {
    *(int*) a = 0;
    rqj(a, *(int*) pObject);
    return a;
  }

  internal static unsafe OdGiVariant* rqh(zn* a) => (OdGiVariant*) *(int*) a;

  internal static unsafe void* @new(uint __unnamed000, void* _Where, jb.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, jb.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe OdDbDiametricDimension* rql(avt* a) => (OdDbDiametricDimension*) *(int*) a;

  internal static unsafe avt* rqn(avt* a, OdRxObjectPtr* pObject)
  {
    *(int*) a = 0;
    rqp(a, *(int*) pObject);
    return a;
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, ck.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, ck.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, qe.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, qe.__clr_placement_new_t A_2)
  {
  }

  /// <summary>
  /// Both forward the record to abuz as a plain OdDbObject pointer.
  /// </summary>
  internal static unsafe void rqr(OdDbDimStyleTableRecord* a) => abuz((OdDbObject*) a);

  internal static unsafe void rqs(OdDbSymbolTableRecord* a) => abuz((OdDbObject*) a);

  internal static unsafe OdDbDimStyleTable* rqt(awu* a) => (OdDbDimStyleTable*) *(int*) a;

  internal static unsafe awu* rqv(awu* a, OdBaseObjectPtr* pObject)
  {
    *(int*) a = 0;
    rrb(a, *(int*) pObject);
    return a;
  }

  internal static unsafe OdDbDimStyleTableRecord* rqw(awt* a) => (OdDbDimStyleTableRecord*) *(int*) a;

  internal static unsafe awt* rqy(awt* a, OdRxObjectPtr* pObject)
  {
    *(int*) a = 0;
    rrd(a, *(int*) pObject);
    return a;
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, rm.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, rm.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, nt.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, nt.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, gj.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, gj.__clr_placement_new_t A_2)
  {
  }

  /// <summary>
  /// Zeroes all eight bytes of the handle, the same width rtd writes.
  /// </summary>
  internal static unsafe OdDbHandle* kcz(OdDbHandle* a)
  {
    *((long*) a) = 0L;
    return a;
  }

  internal static unsafe void rrh(cbe* a) => rrm(*(int*) a - 16);

  /// <summary>
  /// Elements here are 16 bytes apart, so index 3 lands 48 bytes past the stored pointer. rrq and
  /// rrr run first, as rmp and rmq do in rlu.
  /// </summary>
  internal static unsafe std.cbf* rrj(cbe* a, uint index)
  {
    rrq(a, index);
    rrr(a);
    return (std.cbf*) ((int) (index * 16U) + *(int*) a);
  }

  internal static unsafe axp* lxh(axp* a, OdDbBlockTableRecord* pObject, OdRxObjMod __unnamed001)
  {
    *(int*) a = (int) pObject;
    return a;
  }

  /// <summary>
  /// Unlike rlt, this passes the buffer start itself, viewed as an OdRefCounter, to xrf.
  /// </summary>
  internal static unsafe void rrl(cbe.Buffer* a) => xrf((OdRefCounter*) a);

  /// <summary>
  /// Data begins 16 bytes after the buffer start; rrp takes the reverse step.
  /// </summary>
  internal static unsafe std.cbf* rro(cbe.Buffer* a) => (std.cbf*) ((nint) (IntPtr) a + 16L);

  internal static unsafe cbe.Buffer* rrp(cbe* a) => (cbe.Buffer*) (*(int*) a - 16 /*0x10*/);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool rrt(cbe* a) => xre(*(int*) a - 16) > 1;

  internal static unsafe void rrx(std.cbf* objects, uint numObjects)
  {
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool rsb() => 0 != 0;

  internal static unsafe void rsc(std.cbf* pObject)
  {
  }

  internal static unsafe std.cbf* rsg(std.cbf* _Arg) => _Arg;

  internal static unsafe void* @new(uint __unnamed000, void* _Where, of.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, of.__clr_placement_new_t A_2)
  {
  }

  /// <summary>
  /// rsm, rsp and rvi each pass the filer to xri as a plain OdRxObject pointer.
  /// </summary>
  internal static unsafe void rsm(OdDbFiler* a) => xri((OdRxObject*) a);

  internal static unsafe void rsp(OdDbDwgFiler* a) => xri((OdRxObject*) a);

  /// <summary>
  /// Every OdMgDwgFiler helper below finds its managed DwgFiler the same way: the cbj handle slot
  /// sits 4 bytes into the native object, and ruq returns its target. Here the managed filer type
  /// is cast straight to the native enum, so the two enums must share numeric values.
  /// </summary>
  internal static unsafe OdDbFiler.FilerType rsq(OdMgDwgFiler* a) => (OdDbFiler.FilerType) ruq((cbj*) ((nint) a + 4L)).FilerType;

  /// <summary>
  /// The seek type is forwarded as its int value.
  /// </summary>
  internal static unsafe void rsr(OdMgDwgFiler* a, long offset, OdDb.FilerSeekType seekType) => ruq((cbj*) ((nint) a + 4L)).Seek(offset, (int) seekType);

  internal static unsafe ulong rss(OdMgDwgFiler* a) => (ulong) ruq((cbj*) ((nint) a + 4L)).Position;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool rst(OdMgDwgFiler* a) => ruq((cbj*) ((nint) a + 4L)).ReadBoolean();

  internal static unsafe void rsv(OdMgDwgFiler* a, void* buffer, uint numBytes)
  {
    // Reads numBytes into a fresh managed array, then copies all of it into the native buffer,
    // which must hold at least that many bytes. A count of 0 copies nothing.
    byte[] data = new byte[(int) numBytes];
    ruq((cbj*) ((nint) a + 4L)).ReadBytes(data);
    Marshal.Copy(data, 0, (IntPtr) buffer, data.Length);
  }

  /// <summary>
  /// The unsigned byte is reinterpreted as signed, so 255 comes back as -1.
  /// </summary>
  internal static unsafe sbyte rsw(OdMgDwgFiler* a) => (sbyte) ruq((cbj*) ((nint) a + 4L)).ReadByte();

  internal static unsafe byte rsx(OdMgDwgFiler* a) => ruq((cbj*) ((nint) a + 4L)).ReadByte();

  internal static unsafe short rsy(OdMgDwgFiler* a) => ruq((cbj*) ((nint) a + 4L)).ReadInt16();

  internal static unsafe int rsz(OdMgDwgFiler* a) => ruq((cbj*) ((nint) a + 4L)).ReadInt32();

  internal static unsafe long rta(OdMgDwgFiler* a) => ruq((cbj*) ((nint) a + 4L)).ReadInt64();

  internal static unsafe double rtb(OdMgDwgFiler* a) => ruq((cbj*) ((nint) a + 4L)).ReadDouble();

  internal static unsafe void* rtc(OdMgDwgFiler* a) => (void*) (IntPtr) ruq((cbj*) ((nint) a + 4L)).ReadAddress();

  internal static unsafe OdDbHandle* rtd(OdMgDwgFiler* a, OdDbHandle* b)
  {
    // Copies the handle's 64-bit value into the eight bytes at b and returns b, so the caller can
    // use the result inline.
    Handle handle = ruq((cbj*) ((nint) a + 4L)).ReadHandle();
    *((long*) b) = handle.m_Value;
    return b;
  }

  internal static unsafe OdDbObjectId* rte(OdMgDwgFiler* a, OdDbObjectId* b)
  {
    // The four id readers differ only in which DwgFiler method they call. Each one stores the id's
    // m_id in the first four bytes of b.
    ObjectId ownershipId = ruq((cbj*) ((nint) a + 4L)).ReadSoftOwnershipId();
    *(int*) b = (int) ownershipId.m_id;
    return b;
  }

  internal static unsafe OdDbObjectId* rtf(OdMgDwgFiler* a, OdDbObjectId* b)
  {
    ObjectId ownershipId = ruq((cbj*) ((nint) a + 4L)).ReadHardOwnershipId();
    *(int*) b = (int) ownershipId.m_id;
    return b;
  }

  internal static unsafe OdDbObjectId* rtg(OdMgDwgFiler* a, OdDbObjectId* b)
  {
    ObjectId objectId = ruq((cbj*) ((nint) a + 4L)).ReadHardPointerId();
    *(int*) b = (int) objectId.m_id;
    return b;
  }

  internal static unsafe OdDbObjectId* rth(OdMgDwgFiler* a, OdDbObjectId* b)
  {
    ObjectId objectId = ruq((cbj*) ((nint) a + 4L)).ReadSoftPointerId();
    *(int*) b = (int) objectId.m_id;
    return b;
  }

  internal static unsafe OdGePoint2d* rti(OdMgDwgFiler* a, OdGePoint2d* b)
  {
    // Points and vectors are filled field by field: x at byte 0, y at byte 8 and, for 3D types, z
    // at byte 16.
    OdMgDwgFiler* dwgFilerPtr =(OdMgDwgFiler*) ((nint) a + 4L);
    Point2d point2d = ruq((cbj*) dwgFilerPtr).ReadPoint2d();
    *((double*) b) = point2d.x;
    *(double*) ((nint) b + 8L) = point2d.y;
    return b;
  }

  internal static unsafe OdGePoint3d* rtj(OdMgDwgFiler* a, OdGePoint3d* b)
  {
    OdMgDwgFiler* dwgFilerPtr =(OdMgDwgFiler*) ((nint) a + 4L);
    Point3d point3d1 = ruq((cbj*) dwgFilerPtr).ReadPoint3d();
    *((double*) b) = point3d1.x;
    *(double*) ((nint) b + 8L) = point3d1.y;
    *(double*) ((nint) b + 16L) = point3d1.z;
    return b;
  }

  internal static unsafe OdGeVector2d* rtk(OdMgDwgFiler* a, OdGeVector2d* b)
  {
    OdMgDwgFiler* dwgFilerPtr =(OdMgDwgFiler*) ((nint) a + 4L);
    Vector2d vector2d = ruq((cbj*) dwgFilerPtr).ReadVector2d();
    *((double*) b) = vector2d.m_x;
    *(double*) ((nint) b + 8L) = vector2d.m_y;
    return b;
  }

  internal static unsafe OdGeVector3d* rtl(OdMgDwgFiler* a, OdGeVector3d* b)
  {
    OdMgDwgFiler* dwgFilerPtr =(OdMgDwgFiler*) ((nint) a + 4L);
    Vector3d vector3d1 = ruq((cbj*) dwgFilerPtr).ReadVector3d();
    *((double*) b) = vector3d1.m_x;
    *(double*) ((nint) b + 8L) = vector3d1.m_y;
    *(double*) ((nint) b + 16L) = vector3d1.m_z;
    return b;
  }

  internal static unsafe OdGeScale3d* rtm(OdMgDwgFiler* a, OdGeScale3d* b)
  {
    OdMgDwgFiler* dwgFilerPtr =(OdMgDwgFiler*) ((nint) a + 4L);
    Scale3d scale3d1 = ruq((cbj*) dwgFilerPtr).ReadScale3d();
    *((double*) b) = scale3d1.m_x;
    *(double*) ((nint) b + 8L) = scale3d1.m_y;
    *(double*) ((nint) b + 16L) = scale3d1.m_z;
    return b;
  }

  internal static unsafe void rtn(OdMgDwgFiler* a, [MarshalAs(UnmanagedType.U1)] bool value) => ruq((cbj*) ((nint) a + 4L)).WriteBoolean(value);

  internal static unsafe void rto(OdMgDwgFiler* a, OdString* value)
  {
    // kcr supplies a char pointer for the native string. new string(char*) copies characters up to
    // the first null character, so the text must end with one.
    char* c = (char*) kcr(value);
    ruq((cbj*) ((nint) a + 4L)).WriteString(new string(c));
  }

  internal static unsafe void rtp(OdMgDwgFiler* a, void* buffer, uint numBytes)
  {
    byte[] data = new byte[(int) numBytes];
    uint num1 = 0;
    uint num2;
    // Copies the native buffer one byte at a time, with num1 counting up as num2 counts down. With
    // numBytes 3, bytes 0, 1 and 2 are copied before the write.
    for (num2 = numBytes; num2 > 0U; --num2)
    {
      data[(int) num1] = *(byte*) ((int) num1 + (nint) buffer);
      ++num1;
    }
    ruq((cbj*) ((nint) a + 4L)).WriteBytes(data);
  }

  /// <summary>
  /// The signed value is written as its unsigned byte pattern, so -1 is stored as 255; rsw turns it
  /// back into -1.
  /// </summary>
  internal static unsafe void rtq(OdMgDwgFiler* a, sbyte value) => ruq((cbj*) ((nint) a + 4L)).WriteByte((byte) value);

  internal static unsafe void rtr(OdMgDwgFiler* a, byte value) => ruq((cbj*) ((nint) a + 4L)).WriteByte(value);

  internal static unsafe void rts(OdMgDwgFiler* a, short value) => ruq((cbj*) ((nint) a + 4L)).WriteInt16(value);

  internal static unsafe void rtt(OdMgDwgFiler* a, int value) => ruq((cbj*) ((nint) a + 4L)).WriteInt32(value);

  internal static unsafe void rtu(OdMgDwgFiler* a, long value) => ruq((cbj*) ((nint) a + 4L)).WriteInt64(value);

  internal static unsafe void rtv(OdMgDwgFiler* a, void* value)
  {
    IntPtr address = new IntPtr(value);
    ruq((cbj*) ((nint) a + 4L)).WriteAddress(address);
  }

  internal static unsafe void rtw(OdMgDwgFiler* a, double value) => ruq((cbj*) ((nint) a + 4L)).WriteDouble(value);

  internal static unsafe void rtx(OdMgDwgFiler* a, OdDbHandle* value)
  {
    // The managed Handle is built directly from the native handle pointer.
    Handle handle = new Handle(value);
    ruq((cbj*) ((nint) a + 4L)).WriteHandle(handle);
  }

  internal static unsafe void rty(OdMgDwgFiler* a, OdDbObjectId* value)
  {
    // Each id writer wraps the native id in an ObjectId and passes it to the matching DwgFiler
    // method.
    ObjectId ownershipId = new ObjectId(value);
    ruq((cbj*) ((nint) a + 4L)).WriteSoftOwnershipId(ownershipId);
  }

  internal static unsafe void rtz(OdMgDwgFiler* a, OdDbObjectId* value)
  {
    ObjectId ownershipId = new ObjectId(value);
    ruq((cbj*) ((nint) a + 4L)).WriteHardOwnershipId(ownershipId);
  }

  internal static unsafe void rua(OdMgDwgFiler* a, OdDbObjectId* value)
  {
    ObjectId objectId = new ObjectId(value);
    ruq((cbj*) ((nint) a + 4L)).WriteSoftPointerId(objectId);
  }

  internal static unsafe void rub(OdMgDwgFiler* a, OdDbObjectId* value)
  {
    ObjectId objectId = new ObjectId(value);
    ruq((cbj*) ((nint) a + 4L)).WriteHardPointerId(objectId);
  }

  internal static unsafe void ruc(OdMgDwgFiler* a, OdGePoint2d* value)
  {
    // The 2D point, 2D vector and scale are rebuilt from the doubles at bytes 0, 8 and 16. The 3D
    // point and vector use constructors that take the native pointer.
    Point2d point2d = new Point2d(*(double*) value, *(double*) ((nint) value + 8L));
    ruq((cbj*) ((nint) a + 4L)).WritePoint2d(point2d);
  }

  internal static unsafe void rud(OdMgDwgFiler* a, OdGePoint3d* value)
  {
    Point3d point3d = new Point3d(value);
    ruq((cbj*) ((nint) a + 4L)).WritePoint3d(point3d);
  }

  internal static unsafe void rue(OdMgDwgFiler* a, OdGeVector2d* value)
  {
    Vector2d vector2d = new Vector2d(*(double*) value, *(double*) ((nint) value + 8L));
    ruq((cbj*) ((nint) a + 4L)).WriteVector2d(vector2d);
  }

  internal static unsafe void ruf(OdMgDwgFiler* a, OdGeVector3d* value)
  {
    Vector3d vector3d = new Vector3d(value);
    ruq((cbj*) ((nint) a + 4L)).WriteVector3d(vector3d);
  }

  internal static unsafe void rug(OdMgDwgFiler* a, OdGeScale3d* value)
  {
    Scale3d scale3d = new Scale3d(*(double*) value, *(double*) ((nint) value + 8L), *(double*) ((nint) value + 16L));
    ruq((cbj*) ((nint) a + 4L)).WriteScale3d(scale3d);
  }

  /// <summary>
  /// FilerStatus is cast to the native result code; rui clears it on the managed side.
  /// </summary>
  internal static unsafe OdResult ruh(OdMgDwgFiler* a) => (OdResult) ruq((cbj*) ((nint) a + 4L)).FilerStatus;

  internal static unsafe void rui(OdMgDwgFiler* a) => ruq((cbj*) ((nint) a + 4L)).ResetFilerStatus();

  internal static unsafe OdDb.DwgVersion ruj(OdMgDwgFiler* a, OdDb.MaintReleaseVer* pMaintReleaseVer)
  {
    // Only the major version is passed back, cast to the native enum.
    FullDwgVersion dwgVersion = ruq((cbj*) ((nint) a + 4L)).DwgVersion;
    return (OdDb.DwgVersion) dwgVersion.MajorVersion;
  }

  internal static unsafe OdDbDatabase* ruk(OdMgDwgFiler* a)
  {
    // A null managed database maps to a null native pointer; otherwise the database's
    // UnmanagedObject is returned.
    Database database = ruq((cbj*) ((nint) a + 4L)).Database;
    return (Database) null != database ? (OdDbDatabase*) (void*) (IntPtr) database.UnmanagedObject : (OdDbDatabase*) 0;
  }

  internal static unsafe OdMgDwgFiler* rul(cbh* a) => (OdMgDwgFiler*) *(int*) a;

  /// <summary>
  /// Here the counter sits 8 bytes into the object, unlike the 16 used by roa and roc.
  /// </summary>
  internal static unsafe int run(cbi* a) => xre((OdRefCounter*) ((nint) a + 8));

  internal static unsafe void rup(cbi* a) => xrf((OdRefCounter*) ((nint) a + 8));

  [System.Security.SecuritySafeCritical]
  internal static unsafe DwgFiler ruq(cbj* a) => (DwgFiler) ((GCHandle) new IntPtr(*(int*) a)).Target;

  [DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe cbj* rur(cbj* a, DwgFiler t)
  {
    // Replaces the target of the existing handle instead of allocating a new one, so rvf must
    // already have run on this slot.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(int*) a);
    gcHandle.Target = (object) t;
    return a;
  }

  internal static unsafe cbh* ruu(cbh* a, OdMgDwgFiler* pObject, OdRxObjMod __unnamed001)
  {
    *(int*) a = (int) pObject;
    return a;
  }

  internal static unsafe void ruv(void* p) => odrxFree(p);

  internal static unsafe void rvd(void* p) => odrxFree(p);

  [System.Security.SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void rve(cbj* a)
  {
    // After the handle is freed and the slot zeroed, ruq and rur must not be used on this slot
    // until rvf runs again.
    GCHandle gcHandle = (GCHandle) new IntPtr(*(int*) a);
    gcHandle.Free();
    *(int*) a = 0;
  }

  [System.Security.SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe cbj* rvf(cbj* a)
  {
    // Creates the handle with a null target; the DwgFiler is attached afterwards through rur.
    IntPtr num = (IntPtr) GCHandle.Alloc((object) null);
    *(int*) a = (int) num.ToPointer();
    return a;
  }

  internal static unsafe void* @new(uint __unnamed000, void* _Where, ig.__clr_placement_new_t __unnamed002) => _Where;

  internal static unsafe void delete(void* A_0, void* A_1, ig.__clr_placement_new_t A_2)
  {
  }

  internal static unsafe void rvi(OdDbDxfFiler* a) => xri((OdRxObject*) a);
}
