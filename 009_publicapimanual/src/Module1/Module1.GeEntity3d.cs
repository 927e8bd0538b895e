internal partial class Module1
{
  /// <summary>
  /// Prepares a reallocator record in place. The byte at offset 0 takes may_use_realloc, and the
  /// 32-bit slot at offset 4 is zeroed. The same pointer is returned, so the record is usable right
  /// after this single call.
  /// </summary>
  internal static unsafe bcn.reallocator* pmg(bcn.reallocator* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool may_use_realloc)
  {
    *(bool*) a = may_use_realloc;
    *(int*) ((nint) a + 4) = 0;
    return a;
  }

  /// <summary>
  /// Reads the element-data pointer stored at the start of the array object and steps back 16 bytes
  /// to the buffer header that precedes the elements. It returns true only when xre on that header
  /// gives more than 1, so a result of exactly 1 or less yields false.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool pmh(bcn* a) => Module1.xre(*(int*) a - 16) > 1;

  /// <summary>
  /// Copies exactly 4 bytes from value into pElement. That is one pointer under the 32-bit layout
  /// these helpers use, as the int casts of addresses throughout show. memmove keeps this correct
  /// even when both arguments name the same slot.
  /// </summary>
  internal static unsafe void pmn(OdGeCurve2d** pElement, OdGeCurve2d** value)
  {
    Module1.memmove((void*) pElement, (void*) value, 4U);
  }

  /// <summary>
  /// Returns a constant true, so any caller branching on it always takes the same path.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool pmp() => true;

  /// <summary>
  /// Returns its argument unchanged.
  /// </summary>
  internal static unsafe OdGeCurve2d** pms(OdGeCurve2d** _Arg) => _Arg;

  /// <summary>
  /// Resizes the array through pmv to len + d, passing true as the third argument. Example: len 10
  /// and d -3 ask pmv for 7 elements. d is converted to unsigned before the addition, so a negative
  /// d reaches the right total through wraparound, provided the true sum is not negative.
  /// </summary>
  internal static unsafe void pmt(bcn* a, uint logicalLength, uint len, int d)
  {
    Module1.pmv(a, len + (uint) d, true);
  }

  internal static unsafe void pmw(OdGeCurve2d** pDestination, uint numElements) {}

  /// <summary>
  /// Placement form of new: it allocates nothing and ignores size, returning _Where so construction
  /// happens in storage the caller already holds. The tag type only selects this overload; each
  /// later overload with a different tag behaves identically.
  /// </summary>
  internal static unsafe void* @new(uint size, void* _Where, pb.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Tears down an OdGeEntity3d. yuc runs first in every case, then bit 1 of deleteFlags decides
  /// whether memory is released at all, and bit 4 picks the route. Examples: flags 0 only runs yuc;
  /// flags 1 frees through odrxFree; flags 5 calls delete with size 4. The original pointer is
  /// returned whatever the flags.
  /// </summary>
  internal static unsafe void* pmy(OdGeEntity3d* a, uint deleteFlags)
  {
    Module1.yuc(a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  /// <summary>
  /// Returns the address of element index in an array of 8-byte elements, after pfj and then pnn
  /// have run on the array. The address is the data pointer stored at offset 0 plus index*8, so
  /// index 3 lands 24 bytes past the start. The sum is formed in int, matching 32-bit addresses.
  /// </summary>
  internal static unsafe aca* adoo(abp* a, uint index)
  {
    Module1.pfj(a, index);
    Module1.pnn(a);
    return (aca*) ((int) (index * 8U) + *(int*) a);
  }

  /// <summary>
  /// Returns the address of the holder embedded at offset 8 of a, not its contents. pna beside it
  /// reads the object pointer stored in that same slot. Each such pair through pnk follows this
  /// layout.
  /// </summary>
  internal static unsafe bnn* pmz(bno* a) => (bnn*) ((nint) a + 8);

  internal static unsafe OdGeSurfaceCurve2dTo3d* pna(bno* a) => (OdGeSurfaceCurve2dTo3d*) *(int*) ((nint) a + 8);

  internal static unsafe bnl* pnb(bnm* a) => (bnl*) ((nint) a + 8);

  internal static unsafe OdGeOffsetCurve3d* pnc(bnm* a) => (OdGeOffsetCurve3d*) *(int*) ((nint) a + 8);

  internal static unsafe bnj* pnd(bnk* a) => (bnj*) ((nint) a + 8);

  internal static unsafe OdGeEllipArc3d* pne(bnk* a) => (OdGeEllipArc3d*) *(int*) ((nint) a + 8);

  internal static unsafe bnh* pnf(bni* a) => (bnh*) ((nint) a + 8);

  internal static unsafe OdGePointOnCurve3d* png(bni* a) => (OdGePointOnCurve3d*) *(int*) ((nint) a + 8);

  internal static unsafe bnf* pnh(bng* a) => (bnf*) ((nint) a + 8);

  internal static unsafe OdGePointEnt3d* pni(bng* a) => (OdGePointEnt3d*) *(int*) ((nint) a + 8);

  internal static unsafe bnd* pnj(bne* a) => (bnd*) ((nint) a + 8);

  internal static unsafe OdGeExternalCurve3d* pnk(bne* a) => (OdGeExternalCurve3d*) *(int*) ((nint) a + 8);

  /// <summary>
  /// Reads the holder's first 32-bit word, its object pointer, without changing ownership or the
  /// counter slot at offset 4. The same read recurs through pnt for other types.
  /// </summary>
  internal static unsafe OdGeSurfaceCurve2dTo3d* pno(bnn* a) => (OdGeSurfaceCurve2dTo3d*) *(int*) a;

  internal static unsafe OdGeOffsetCurve3d* pnp(bnl* a) => (OdGeOffsetCurve3d*) *(int*) a;

  internal static unsafe OdGeEllipArc3d* pnq(bnj* a) => (OdGeEllipArc3d*) *(int*) a;

  internal static unsafe OdGePointOnCurve3d* pnr(bnh* a) => (OdGePointOnCurve3d*) *(int*) a;

  internal static unsafe OdGePointEnt3d* pns(bnf* a) => (OdGePointEnt3d*) *(int*) a;

  internal static unsafe OdGeExternalCurve3d* pnt(bnd* a) => (OdGeExternalCurve3d*) *(int*) a;

  /// <summary>
  /// Detaches the object from a holder laid out as object pointer at offset 0 and counter-block
  /// pointer at offset 4. If no counter block exists, it returns null and leaves the object slot
  /// alone. Otherwise it frees the 4-byte counter block, zeroes both slots and hands the raw object
  /// pointer to the caller, who then owns it. The same release routine recurs below for the other
  /// object types.
  /// </summary>
  internal static unsafe OdGeEntity3d* pnu(abu* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeEntity3d*) obj;
  }

  /// <summary>
  /// Reads the native pointer kept at offset 8 of the wrapper base object and views it as an
  /// OdGeCurve3d. Nothing is checked, so the caller must know which type the wrapper holds.
  /// </summary>
  internal static unsafe OdGeCurve3d* pnw(NativeObjectBase* mptr)
  {
    return (OdGeCurve3d*) *(int*) ((nint) mptr + 8);
  }

  /// <summary>
  /// Initializes a holder for pObject. The counter slot is cleared first, then the object pointer
  /// is stored. Only for a non-null object is a 4-byte counter block allocated with odrxAlloc and
  /// set to 1. A null object therefore leaves the counter slot at 0, so the release routines see a
  /// zero counter and return null without touching anything. The same constructor recurs below for
  /// the other object types.
  /// </summary>
  internal static unsafe aca* pfs(aca* a, OdGeCurve3d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe abu* pod(abu* a, OdGeEntity3d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, cp.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Forwards all three arguments to poz and returns whatever poz returns.
  /// </summary>
  internal static unsafe bnp* poi(bnp* a, uint index, OdGeCurve3d** val) => Module1.poz(a, index, val);

  /// <summary>
  /// Same access pattern as adoo, but for 4-byte pointer elements. ppd and ppe run first, then the
  /// address is the data pointer plus index*4, so index 2 is 8 bytes past the start.
  /// </summary>
  internal static unsafe OdGeCurve3d** pon(bnp* a, uint index)
  {
    Module1.ppd(a, index);
    Module1.ppe(a);
    return (OdGeCurve3d**) ((int) (index * 4U) + *(int*) a);
  }

  /// <summary>
  /// Passes the buffer header, treated as an OdRefCounter at its start, to xrf.
  /// </summary>
  internal static unsafe void por(bnp.Buffer* a) => Module1.xrf((OdRefCounter*) a);

  /// <summary>
  /// Element storage begins 16 bytes after the buffer header. pow undoes this by subtracting 16
  /// from the data pointer, so both must agree on the header size.
  /// </summary>
  internal static unsafe OdGeCurve3d** pov(bnp.Buffer* a) => (OdGeCurve3d**) ((nint) a + 16);

  internal static unsafe bnp.Buffer* pow(bnp* a) => (bnp.Buffer*) (*(int*) a - 16);

  /// <summary>
  /// Returns the data pointer itself, the first word of the array object, which points at element 0
  /// rather than at the header.
  /// </summary>
  internal static unsafe OdGeCurve3d** pox(bnp* a) => (OdGeCurve3d**) *(int*) a;

  internal static unsafe void ppf(OdGeCurve3d** objects, uint numObjects) {}

  /// <summary>
  /// Moves numElements pointers, which is numElements&lt;&lt;2 bytes; for example, 3 elements move
  /// 12 bytes. memmove allows the source and destination ranges to overlap, as when elements shift
  /// within one array.
  /// </summary>
  internal static unsafe void ppg(OdGeCurve3d** pDestination, OdGeCurve3d** pSource, uint numElements)
  {
    Module1.memmove((void*) pDestination, (void*) pSource, numElements << 2);
  }

  /// <summary>
  /// Same in-place setup as pmg, here for the OdGeCurve3d array's reallocator: the flag byte at
  /// offset 0 is set and the slot at offset 4 is zeroed.
  /// </summary>
  internal static unsafe bnp.reallocator* ppj(bnp.reallocator* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool may_use_realloc)
  {
    *(bool*) a = may_use_realloc;
    *(int*) ((nint) a + 4) = 0;
    return a;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool ppk(bnp* a) => Module1.xre(*(int*) a - 16) > 1;

  internal static unsafe void ppq(OdGeCurve3d** pElement, OdGeCurve3d** value)
  {
    Module1.memmove((void*) pElement, (void*) value, 4U);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool pps() => true;

  internal static unsafe OdGeCurve3d** ppv(OdGeCurve3d** _Arg) => _Arg;

  /// <summary>
  /// Resizes through ppy to len + d with true; as in pmt, len 4 and d 2 request 6 elements.
  /// </summary>
  internal static unsafe void ppw(bnp* a, uint logicalLength, uint len, int d)
  {
    Module1.ppy(a, len + (uint) d, true);
  }

  internal static unsafe void ppz(OdGeCurve3d** pDestination, uint numElements) {}

  internal static unsafe void* @new(uint size, void* _Where, au.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Runs only the yuc step on a position object viewed as OdGeEntity3d and releases no memory. The
  /// delete helpers run the same step before any freeing.
  /// </summary>
  internal static unsafe void pqb(OdGePosition3d* a) => Module1.yuc((OdGeEntity3d*) a);

  internal static unsafe void pqc(OdGePointEnt3d* a) => Module1.yuc((OdGeEntity3d*) a);

  internal static unsafe bnt* pqk(bnu* a) => (bnt*) ((nint) a + 8);

  internal static unsafe OdGeCurveBoundary* pql(bnu* a) => (OdGeCurveBoundary*) *(int*) ((nint) a + 8);

  internal static unsafe bnr* pqn(bns* a) => (bnr*) ((nint) a + 8);

  internal static unsafe OdGePosition3d* pqo(bns* a) => (OdGePosition3d*) *(int*) ((nint) a + 8);

  internal static unsafe void pqs(bnv.Buffer* a) => Module1.xrf((OdRefCounter*) a);

  internal static unsafe OdGeEntity3d** pqv(bnv.Buffer* a) => (OdGeEntity3d**) ((nint) a + 16);

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool pqx(bnv* a)
  {
    return Module1.xre(*(int*) a - 16) > 1;
  }

  internal static unsafe bnv.Buffer* pqy(bnv* a) => (bnv.Buffer*) (*(int*) a - 16);

  internal static unsafe void prf(OdGeEntity3d** pElement, OdGeEntity3d** value)
  {
    Module1.memmove((void*) pElement, (void*) value, 4U);
  }

  /// <summary>
  /// Release routine for an OdGeCurveBoundary holder. A zero counter slot returns null; otherwise
  /// the counter block is freed, both slots are cleared and ownership of the object passes to the
  /// caller.
  /// </summary>
  internal static unsafe OdGeCurveBoundary* prg(bnt* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeCurveBoundary*) obj;
  }

  internal static unsafe OdGeCurveBoundary* prh(bnt* a) => (OdGeCurveBoundary*) *(int*) a;

  internal static unsafe OdGePosition3d* prj(bnr* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGePosition3d*) obj;
  }

  internal static unsafe OdGePosition3d* prk(bnr* a) => (OdGePosition3d*) *(int*) a;

  /// <summary>
  /// Unlike the other delete helpers, this one runs aalz rather than yuc. When bit 1 of deleteFlags
  /// is set, it calls delete with size 24 regardless of bit 4. Flags 0 only runs aalz.
  /// </summary>
  internal static unsafe void* prm(OdGeCurveBoundary* a, uint deleteFlags)
  {
    Module1.aalz(a);
    if (((int) deleteFlags & 1) != 0)
      Module1.delete((void*) a, 24U);
    return (void*) a;
  }

  internal static unsafe void* prn(OdGePosition3d* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool prs() => true;

  internal static unsafe void prt(OdGeEntity3d** objects, uint numObjects) {}

  internal static unsafe OdGeEntity3d** psa(OdGeEntity3d** _Arg) => _Arg;

  /// <summary>
  /// Builds a holder for an OdGeCurveBoundary. As with pfs, a counter block set to 1 exists only
  /// when pObject is non-null.
  /// </summary>
  internal static unsafe bnt* psf(bnt* a, OdGeCurveBoundary* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe bnr* psg(bnr* a, OdGePosition3d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, pv.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe void* @new(uint size, void* _Where, al.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Fills an interval with its default state. Offset 0 gets a tolerance of 1e-12, the two bound
  /// slots at offsets 8 and 16 get zero, and both flag bytes at offsets 24 and 25 get 0. pjf writes
  /// the same fields with explicit values.
  /// </summary>
  internal static unsafe void psh(OdGeInterval* a)
  {
    *(double*) a = 1E-12;
    *(double*) ((nint) a + 8) = 0.0;
    *(double*) ((nint) a + 16) = 0.0;
    *(sbyte*) ((nint) a + 24) = (sbyte) 0;
    *(sbyte*) ((nint) a + 25) = (sbyte) 0;
  }

  internal static unsafe bnx* psi(bny* a) => (bnx*) ((nint) a + 8);

  internal static unsafe OdGeCurveCurveInt2d* psj(bny* a) => (OdGeCurveCurveInt2d*) *(int*) ((nint) a + 8);

  internal static unsafe OdGeCurveCurveInt2d* psm(bnx* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeCurveCurveInt2d*) obj;
  }

  internal static unsafe OdGeCurveCurveInt2d* psn(bnx* a) => (OdGeCurveCurveInt2d*) *(int*) a;

  /// <summary>
  /// 2D counterpart of the delete helpers: yjs runs on the object viewed as OdGeEntity2d. The same
  /// flag bits then choose among no release (flags 0), odrxFree (flags 1) and delete with size 4
  /// (flags 5).
  /// </summary>
  internal static unsafe void* psp(OdGeCurveCurveInt2d* a, uint deleteFlags)
  {
    Module1.yjs((OdGeEntity2d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  /// <summary>
  /// Runs yjs alone and frees nothing.
  /// </summary>
  internal static unsafe void psq(OdGeCurveCurveInt2d* a) => Module1.yjs((OdGeEntity2d*) a);

  internal static unsafe bnx* pst(bnx* a, OdGeCurveCurveInt2d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, mo.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe boa* psu(bob* a) => (boa*) ((nint) a + 8);

  internal static unsafe OdGeCurveCurveInt3d* psv(bob* a) => (OdGeCurveCurveInt3d*) *(int*) ((nint) a + 8);

  internal static unsafe OdGeCurveCurveInt3d* psy(boa* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeCurveCurveInt3d*) obj;
  }

  internal static unsafe OdGeCurveCurveInt3d* psz(boa* a) => (OdGeCurveCurveInt3d*) *(int*) a;

  /// <summary>
  /// Same flag handling as pmy: yuc first, then nothing, odrxFree or delete with size 4 depending
  /// on bits 1 and 4.
  /// </summary>
  internal static unsafe void* ptb(OdGeCurveCurveInt3d* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void ptc(OdGeCurveCurveInt3d* a) => Module1.yuc((OdGeEntity3d*) a);

  internal static unsafe boa* ptg(boa* a, OdGeCurveCurveInt3d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, lh.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe boc* pth(bod* a) => (boc*) ((nint) a + 8);

  internal static unsafe OdGeCylinder* pti(bod* a) => (OdGeCylinder*) *(int*) ((nint) a + 8);

  /// <summary>
  /// Detaches the OdGeCylinder from its holder. A missing counter block yields null; otherwise both
  /// slots are zeroed after the counter is freed.
  /// </summary>
  internal static unsafe OdGeCylinder* ptl(boc* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeCylinder*) obj;
  }

  internal static unsafe OdGeCylinder* ptm(boc* a) => (OdGeCylinder*) *(int*) a;

  internal static unsafe void* pto(OdGeCylinder* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void ptp(OdGeCylinder* a) => Module1.yuc((OdGeEntity3d*) a);

  internal static unsafe boc* ptu(boc* a, OdGeCylinder* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, rv.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe void* @new(uint size, void* _Where, du.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Release routine for a holder of a 2D elliptical arc, following the same zero-counter check and
  /// slot clearing as pnu.
  /// </summary>
  internal static unsafe OdGeEllipArc2d* ptx(bmu* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeEllipArc2d*) obj;
  }

  internal static unsafe void* ptz(OdGeEllipArc2d* a, uint deleteFlags)
  {
    Module1.yjs((OdGeEntity2d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void pua(OdGeEllipArc2d* a) => Module1.yjs((OdGeEntity2d*) a);

  internal static unsafe bmu* pud(bmu* a, OdGeEllipArc2d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, lf.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Detaches an OdGeEllipArc3d from the holder type whose contents pnq reads. After a successful
  /// call, pnq on the same holder returns null.
  /// </summary>
  internal static unsafe OdGeEllipArc3d* pug(bnj* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeEllipArc3d*) obj;
  }

  internal static unsafe void* pui(OdGeEllipArc3d* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe bnj* pul(bnj* a, OdGeEllipArc3d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, qc.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe boe* pum(bof* a) => (boe*) ((nint) a + 8);

  internal static unsafe OdGeEllipCone* pun(bof* a) => (OdGeEllipCone*) *(int*) ((nint) a + 8);

  /// <summary>
  /// Release routine for an OdGeEllipCone holder. Calling it twice is harmless, because the first
  /// call leaves the counter slot at zero and the second returns null.
  /// </summary>
  internal static unsafe OdGeEllipCone* puq(boe* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeEllipCone*) obj;
  }

  internal static unsafe OdGeEllipCone* pur(boe* a) => (OdGeEllipCone*) *(int*) a;

  internal static unsafe void* put(OdGeEllipCone* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void puu(OdGeEllipCone* a) => Module1.yuc((OdGeEntity3d*) a);

  /// <summary>
  /// Builds an OdGeEllipCone holder. Storing the pointer before allocating the counter means the
  /// object slot is already set when odrxAlloc is called.
  /// </summary>
  internal static unsafe boe* pux(boe* a, OdGeEllipCone* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, qf.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe bog* puy(boh* a) => (bog*) ((nint) a + 8);

  internal static unsafe OdGeEllipCylinder* puz(boh* a) => (OdGeEllipCylinder*) *(int*) ((nint) a + 8);

  internal static unsafe OdGeEllipCylinder* pvc(bog* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeEllipCylinder*) obj;
  }

  internal static unsafe OdGeEllipCylinder* pvd(bog* a) => (OdGeEllipCylinder*) *(int*) a;

  internal static unsafe void* pvf(OdGeEllipCylinder* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void pvg(OdGeEllipCylinder* a) => Module1.yuc((OdGeEntity3d*) a);

  /// <summary>
  /// Builds an OdGeEllipCylinder holder with a fresh counter of 1 for a non-null object, or no
  /// counter for null.
  /// </summary>
  internal static unsafe bog* pvj(bog* a, OdGeEllipCylinder* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, nu.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// 2D counterpart of pnw: the same unchecked read at offset 8, viewed as OdGeEntity2d.
  /// </summary>
  internal static unsafe OdGeEntity2d* pvk(NativeObjectBase* mptr)
  {
    return (OdGeEntity2d*) *(int*) ((nint) mptr + 8);
  }

  internal static unsafe void* @new(uint size, void* _Where, br.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Reads the same offset-8 slot as pnw and pvk, here as OdGeEntity3d, so one wrapper can be
  /// viewed through any of the three.
  /// </summary>
  internal static unsafe OdGeEntity3d* pvl(NativeObjectBase* mptr)
  {
    return (OdGeEntity3d*) *(int*) ((nint) mptr + 8);
  }

  internal static unsafe void* @new(uint size, void* _Where, kp.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe void pvm(OdGeExternalSurface* a) => Module1.yuc((OdGeEntity3d*) a);

  internal static unsafe boi* pvn(boj* a) => (boi*) ((nint) a + 8);

  internal static unsafe OdGeExternalBoundedSurface* pvo(boj* a) => (OdGeExternalBoundedSurface*) *(int*) ((nint) a + 8);

  /// <summary>
  /// Detaches an OdGeExternalBoundedSurface from its holder, returning null when no counter block
  /// was ever allocated.
  /// </summary>
  internal static unsafe OdGeExternalBoundedSurface* pvr(boi* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeExternalBoundedSurface*) obj;
  }

  internal static unsafe OdGeExternalBoundedSurface* pvs(boi* a) => (OdGeExternalBoundedSurface*) *(int*) a;

  internal static unsafe void* pvu(OdGeExternalBoundedSurface* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void pvv(OdGeExternalBoundedSurface* a) => Module1.yuc((OdGeEntity3d*) a);

  internal static unsafe OdGeExternalSurface* pwc(bol* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeExternalSurface*) obj;
  }

  internal static unsafe bol* pwe(bol* a, OdGeExternalSurface* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe boi* pwf(boi* a, OdGeExternalBoundedSurface* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  /// <summary>
  /// Delete helper for OdGeExternalSurface, with the same two flag bits: bit 1 enables release, and
  /// bit 4 switches from odrxFree to delete with size 4.
  /// </summary>
  internal static unsafe void* pwg(OdGeExternalSurface* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void* @new(uint size, void* _Where, mt.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe void pwh(OdGeNurbCurve2d* a) => Module1.yjs((OdGeEntity2d*) a);

  internal static unsafe OdGeExternalCurve2d* pwm(bms* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeExternalCurve2d*) obj;
  }

  /// <summary>
  /// Release routine for a NURBS 2D curve holder. The counter block is freed before the slots are
  /// cleared, and the object itself is never freed here.
  /// </summary>
  internal static unsafe OdGeNurbCurve2d* pwo(aec* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeNurbCurve2d*) obj;
  }

  internal static unsafe void* pwq(OdGeExternalCurve2d* a, uint deleteFlags)
  {
    Module1.yjs((OdGeEntity2d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void* pwr(OdGeNurbCurve2d* a, uint deleteFlags)
  {
    Module1.yjs((OdGeEntity2d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void pws(OdGeExternalCurve2d* a) => Module1.yjs((OdGeEntity2d*) a);

  internal static unsafe bms* pwx(bms* a, OdGeExternalCurve2d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  /// <summary>
  /// Builds a holder for a NURBS 2D curve, allocating the 4-byte counter only for a non-null
  /// object.
  /// </summary>
  internal static unsafe aec* pwy(aec* a, OdGeNurbCurve2d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, bn.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Detaches an OdGeExternalCurve3d from the holder that pnt reads. Ownership of the returned
  /// pointer moves to the caller.
  /// </summary>
  internal static unsafe OdGeExternalCurve3d* pxb(bnd* a)
  {
    uint refCounter = (uint) *(int*) ((nint) a + 4);
    if (refCounter == 0U)
      return null;
    Module1.odrxFree((void*) refCounter);
    *(int*) ((nint) a + 4) = 0;
    int obj = *(int*) a;
    *(int*) a = 0;
    return (OdGeExternalCurve3d*) obj;
  }

  internal static unsafe void* pxd(OdGeExternalCurve3d* a, uint deleteFlags)
  {
    Module1.yuc((OdGeEntity3d*) a);
    if (((int) deleteFlags & 1) != 0)
    {
      if (((int) deleteFlags & 4) == 0)
        Module1.odrxFree((void*) a);
      else
        Module1.delete((void*) a, 4U);
    }
    return (void*) a;
  }

  internal static unsafe void pxe(OdGeExternalCurve3d* a) => Module1.yuc((OdGeEntity3d*) a);

  internal static unsafe bnd* pxh(bnd* a, OdGeExternalCurve3d* pObject)
  {
    *(int*) ((nint) a + 4) = 0;
    *(int*) a = (int) pObject;
    if (pObject != null)
    {
      void* counter = Module1.odrxAlloc(4U);
      *(int*) ((nint) a + 4) = (int) counter;
      *(int*) counter = 1;
    }
    return a;
  }

  internal static unsafe void* @new(uint size, void* _Where, qd.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Returns the holder embedded at offset 8. pxj reads the OdGeExternalSurface pointer from that
  /// slot through the outer object, and pxk reads it through the holder directly.
  /// </summary>
  internal static unsafe bol* pxi(bok* a) => (bol*) ((nint) a + 8);

  internal static unsafe OdGeExternalSurface* pxj(bok* a) => (OdGeExternalSurface*) *(int*) ((nint) a + 8);

  internal static unsafe OdGeExternalSurface* pxk(bol* a) => (OdGeExternalSurface*) *(int*) a;

  internal static unsafe void* @new(uint size, void* _Where, ey.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe void* @new(uint size, void* _Where, ll.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe void* @new(uint size, void* _Where, ov.__clr_placement_new_t tag)
  {
    return _Where;
  }

  internal static unsafe void* @new(uint size, void* _Where, hn.__clr_placement_new_t tag)
  {
    return _Where;
  }

  /// <summary>
  /// Sets an interval from explicit bounds. tol goes to offset 0, upper to offset 8 and lower to
  /// offset 16, so the upper bound comes first in memory, and both flag bytes become 1. Example:
  /// lower 2, upper 5, tol 1e-9 stores 1e-9, 5, 2 in that order. The same pointer is returned.
  /// </summary>
  internal static unsafe OdGeInterval* pjf(OdGeInterval* a, double lower, double upper, double tol)
  {
    *(double*) a = tol;
    *(double*) ((nint) a + 8) = upper;
    *(double*) ((nint) a + 16) = lower;
    *(sbyte*) ((nint) a + 24) = (sbyte) 1;
    *(sbyte*) ((nint) a + 25) = (sbyte) 1;
    return a;
  }

  /// <summary>
  /// Reads the bounds back in the layout pjf writes: lower from offset 16 and upper from offset 8.
  /// An interval built with lower 2 and upper 5 therefore yields exactly those values. The flag
  /// bytes are not consulted, so an interval left in the psh state gives 0 for both.
  /// </summary>
  internal static unsafe void pxm(OdGeInterval* a, double* lower, double* upper)
  {
    *lower = *(double*) ((nint) a + 16);
    *upper = *(double*) ((nint) a + 8);
  }
}
