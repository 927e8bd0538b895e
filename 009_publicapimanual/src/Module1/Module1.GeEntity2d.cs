/*
 * Provides native-memory helpers for geometry entity objects. The first kind is a single-owner
 * holder: an object pointer at offset 0 and a separately allocated 4-byte count at offset 4. The
 * second kind is a container that embeds such a holder at offset 8. There are also teardown
 * routines that run yjs (through an OdGeEntity2d cast) or yuc (through an OdGeEntity3d cast) and
 * then free memory according to flags. Finally there are reference-counted arrays, whose stored
 * address points at element data 16 bytes past a header that begins with the count. Holders are
 * filled by the paz-style constructors, which start the count at 1, and emptied by the pam-style
 * release methods, which free only the count block and hand back the raw object pointer. Pointers
 * are stored and read as 32-bit integers, so each layout here assumes 4-byte pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Empties a blv holder and returns the object pointer it held, or null when the count pointer
    /// at offset 4 is zero. Only the 4-byte count block is released; the object itself is neither
    /// torn down nor freed, so the caller takes over the returned pointer.
    /// </summary>
    internal static unsafe OdGeAugPolyline3d* pam(blv* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        // A zero count pointer marks an empty holder, which is how paz leaves it for a null
        // object. In that case nothing is freed and both fields stay as they are.
        if (b == 0)
        {
            return null;
        }
        // The count block is freed whatever value it holds. The field is then zeroed, so a later
        // call sees the holder as empty.
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        // The object pointer is read before offset 0 is cleared, so the caller still gets it while
        // the holder ends fully empty.
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeAugPolyline3d*)result;
    }

    /// <summary>
    /// Reads the object pointer without touching the count, so the holder keeps its state. It
    /// returns null when the holder is empty.
    /// </summary>
    internal static unsafe OdGeAugPolyline3d* pan(blv* a)
    {
        return (OdGeAugPolyline3d*)(*(int*)a);
    }

    internal static unsafe OdGePolyline3d* pap(blt* a)
    {
        return (OdGePolyline3d*)(*(int*)a);
    }

    /// <summary>
    /// Flag-driven teardown for OdGeAugPolyline3d: yuc always runs first, and bit 1 of A_0 then
    /// decides whether the memory is released. The same address is returned either way, so with A_0
    /// = 0 the caller gets back a torn-down but still allocated block.
    /// </summary>
    internal static unsafe void* paq(OdGeAugPolyline3d* a, uint A_0)
    {
        yuc((OdGeEntity3d*)a);
        if ((A_0 & 1) != 0)
        {
            // With bits 1 and 4 both set (A_0 = 5) the block goes through delete with size 4. With
            // only bit 1 set (A_0 = 1) it is handed to odrxFree instead.
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    /// <summary>
    /// Teardown without freeing; it matches paq with A_0 = 0 except that nothing is returned.
    /// </summary>
    internal static unsafe void pas(OdGeAugPolyline3d* a)
    {
        yuc((OdGeEntity3d*)a);
    }

    /// <summary>
    /// The same non-freeing teardown for an OdGePolyline3d, cast to OdGeEntity3d so that yuc
    /// accepts it.
    /// </summary>
    internal static unsafe void pau(OdGePolyline3d* a)
    {
        yuc((OdGeEntity3d*)a);
    }

    internal static unsafe void pav(OdGeSplineEnt3d* a)
    {
        yuc((OdGeEntity3d*)a);
    }

    /// <summary>
    /// Builds a blv holder around pObject. The count field is zeroed first, so a null pObject
    /// leaves a holder that pam and pan treat as empty.
    /// </summary>
    internal static unsafe blv* paz(blv* a, OdGeAugPolyline3d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            // A 4-byte count block is allocated only for a non-null object. Its address goes to
            // offset 4 and its value starts at 1.
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    /// <summary>
    /// Placement form of new: it allocates nothing and returns _Where, so construction happens in
    /// storage the caller already owns. The third parameter only selects this overload.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where, nj.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Returns the address of the holder embedded 8 bytes into a blz, so writes through the result
    /// change the blz itself.
    /// </summary>
    internal static unsafe bly* pba(blz* a)
    {
        return (bly*)((nint)a + 8);
    }

    /// <summary>
    /// Reads the first word of that embedded holder directly, giving the same value that pbf would
    /// return on the result of pba.
    /// </summary>
    internal static unsafe OdGeBoundBlock2d* pbb(blz* a)
    {
        return (OdGeBoundBlock2d*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Releases a bly holder with the same steps as pam. An empty holder gives null; otherwise the
    /// count block is freed, both fields are zeroed and the OdGeBoundBlock2d pointer is returned.
    /// </summary>
    internal static unsafe OdGeBoundBlock2d* pbe(bly* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeBoundBlock2d*)result;
    }

    internal static unsafe OdGeBoundBlock2d* pbf(bly* a)
    {
        return (OdGeBoundBlock2d*)(*(int*)a);
    }

    /// <summary>
    /// Flag-driven teardown for OdGeBoundBlock2d. It calls yjs through an OdGeEntity2d cast where
    /// the 3D types call yuc. Bits 1 and 4 choose, as in paq, between no freeing, odrxFree and a
    /// sized delete.
    /// </summary>
    internal static unsafe void* pbh(OdGeBoundBlock2d* a, uint A_0)
    {
        yjs((OdGeEntity2d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void pbi(OdGeBoundBlock2d* a)
    {
        yjs((OdGeEntity2d*)a);
    }

    /// <summary>
    /// Holder constructor for OdGeBoundBlock2d; a count block starting at 1 exists only for a
    /// non-null pObject.
    /// </summary>
    internal static unsafe bly* pbl(bly* a, OdGeBoundBlock2d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, ce.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Returns the bma holder embedded at offset 8 of a bmb.
    /// </summary>
    internal static unsafe bma* pbm(bmb* a)
    {
        return (bma*)((nint)a + 8);
    }

    internal static unsafe OdGeBoundBlock3d* pbn(bmb* a)
    {
        return (OdGeBoundBlock3d*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Release of a bma holder: it returns the OdGeBoundBlock3d pointer and leaves both words zero,
    /// or returns null if there was no count block.
    /// </summary>
    internal static unsafe OdGeBoundBlock3d* pbq(bma* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeBoundBlock3d*)result;
    }

    internal static unsafe OdGeBoundBlock3d* pbr(bma* a)
    {
        return (OdGeBoundBlock3d*)(*(int*)a);
    }

    /// <summary>
    /// Teardown for OdGeBoundBlock3d through yuc, with the same bit 1 and bit 4 freeing rules as
    /// paq.
    /// </summary>
    internal static unsafe void* pbt(OdGeBoundBlock3d* a, uint A_0)
    {
        yuc((OdGeEntity3d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe bma* pbw(bma* a, OdGeBoundBlock3d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, nz.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Release of an aci holder of an OdGeBoundedPlane. The count block is freed and the plane
    /// pointer is handed back untouched.
    /// </summary>
    internal static unsafe OdGeBoundedPlane* pbz(aci* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeBoundedPlane*)result;
    }

    /// <summary>
    /// OdGeBoundedPlane teardown; A_0 without bit 1 leaves the memory allocated.
    /// </summary>
    internal static unsafe void* pcb(OdGeBoundedPlane* a, uint A_0)
    {
        yuc((OdGeEntity3d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void pcc(OdGeBoundedPlane* a)
    {
        yuc((OdGeEntity3d*)a);
    }

    /// <summary>
    /// Holder constructor for OdGeBoundedPlane, which pairs with pbz for release.
    /// </summary>
    internal static unsafe aci* pcf(aci* a, OdGeBoundedPlane* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, dk.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, km.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, ga.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Returns the bmd holder at offset 8 of a bme.
    /// </summary>
    internal static unsafe bmd* pcg(bme* a)
    {
        return (bmd*)((nint)a + 8);
    }

    internal static unsafe OdGeClipBoundary2d* pch(bme* a)
    {
        return (OdGeClipBoundary2d*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Release of a bmd holder of an OdGeClipBoundary2d; a zero count pointer means null and no
    /// changes.
    /// </summary>
    internal static unsafe OdGeClipBoundary2d* pck(bmd* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeClipBoundary2d*)result;
    }

    internal static unsafe OdGeClipBoundary2d* pcl(bmd* a)
    {
        return (OdGeClipBoundary2d*)(*(int*)a);
    }

    /// <summary>
    /// OdGeClipBoundary2d teardown through yjs, with the flag rules shared by the other entity
    /// teardowns.
    /// </summary>
    internal static unsafe void* pcn(OdGeClipBoundary2d* a, uint A_0)
    {
        yjs((OdGeEntity2d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void pco(OdGeClipBoundary2d* a)
    {
        yjs((OdGeEntity2d*)a);
    }

    /// <summary>
    /// Holder constructor for OdGeClipBoundary2d.
    /// </summary>
    internal static unsafe bmd* pcr(bmd* a, OdGeClipBoundary2d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, ao.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Hands the bmh buffer header to pde. The header sits 16 bytes before the data address stored
    /// at offset 0, so a stored value of 0x1010 gives a header at 0x1000.
    /// </summary>
    internal static unsafe void pcs(bmh* a)
    {
        pde((bmh.Buffer*)(*(int*)a - 16));
    }

    /// <summary>
    /// Array constructor: the stored word is zeroed first, then pdf is asked for a buffer sized by
    /// physicalLength and the grow value.
    /// </summary>
    internal static unsafe bmh* pct(bmh* a, uint physicalLength, int growLength)
    {
        *(int*)a = 0;
        // A growLength of 0 becomes 8, while values such as 4 or -2 pass through unchanged.
        int num = ((growLength != 0) ? growLength : 8);
        growLength = num;
        *(int*)a = (int)((nint)pdf(physicalLength, growLength) + 16);
        return a;
    }

    /// <summary>
    /// Writable element access: pdi is called with the index and then pdj on the array before the
    /// address is computed. Elements are 8-byte holders, so index 3 yields the data address plus
    /// 24.
    /// </summary>
    internal static unsafe adi* pcu(bmh* a, uint index)
    {
        pdi(a, index);
        pdj(a);
        return (adi*)(*(int*)a + (int)(index * 8u));
    }

    /// <summary>
    /// Element access that calls only pdi before computing data plus index * 8; it skips the pdj
    /// step that pcu takes.
    /// </summary>
    internal static unsafe adi* adon(bmh* a, uint index)
    {
        pdi(a, index);
        return (adi*)(*(int*)a + (int)(index * 8u));
    }

    /// <summary>
    /// Returns the bmf holder at offset 8 of a bmg.
    /// </summary>
    internal static unsafe bmf* pcw(bmg* a)
    {
        return (bmf*)((nint)a + 8);
    }

    internal static unsafe OdGeCompositeCurve2d* pcx(bmg* a)
    {
        return (OdGeCompositeCurve2d*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Teardown for any OdGeCurve2d through yjs; bit 1 frees the memory and bit 4 picks the sized
    /// delete.
    /// </summary>
    internal static unsafe void* pdd(OdGeCurve2d* a, uint A_0)
    {
        yjs((OdGeEntity2d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete(a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    /// <summary>
    /// Element data starts 16 bytes into a bmh buffer, past the header that holds the reference
    /// count.
    /// </summary>
    internal static unsafe adi* pdg(bmh.Buffer* a)
    {
        return (adi*)((nint)a + 16);
    }

    /// <summary>
    /// The inverse of pdg: steps from the array's stored data address back to its buffer header.
    /// </summary>
    internal static unsafe bmh.Buffer* pdh(bmh* a)
    {
        return (bmh.Buffer*)(*(int*)a - 16);
    }

    /// <summary>
    /// Release of a bmf holder of an OdGeCompositeCurve2d.
    /// </summary>
    internal static unsafe OdGeCompositeCurve2d* pdk(bmf* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeCompositeCurve2d*)result;
    }

    internal static unsafe OdGeCompositeCurve2d* pdl(bmf* a)
    {
        return (OdGeCompositeCurve2d*)(*(int*)a);
    }

    /// <summary>
    /// Release of one adi element, the 8-byte holder of an OdGeCurve2d pointer that bmh arrays
    /// store. It follows the same steps as pam.
    /// </summary>
    internal static unsafe OdGeCurve2d* pdn(adi* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeCurve2d*)result;
    }

    /// <summary>
    /// OdGeCompositeCurve2d teardown through yjs with the usual flag handling.
    /// </summary>
    internal static unsafe void* pdp(OdGeCompositeCurve2d* a, uint A_0)
    {
        yjs((OdGeEntity2d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void pdq(OdGeCompositeCurve2d* a)
    {
        yjs((OdGeEntity2d*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pds(bmh* a)
    {
        // True only when the header's count, read through xre, is above 1, meaning at least one
        // other array shares the buffer. A count of exactly 1 gives false.
        return (xre((OdRefCounter*)(*(int*)a - 16)) > 1) ? true : false;
    }

    /// <summary>
    /// Runs pdo on numObjects consecutive 8-byte elements, from the last back to the first. A
    /// numObjects of 0 does nothing.
    /// </summary>
    internal static unsafe void pdw(adi* objects, uint numObjects)
    {
        if (numObjects != 0)
        {
            // Starts one past the last element. For 3 elements that is objects + 24, and the loop
            // then visits +16, +8 and +0.
            adi* ptr = (adi*)((nint)objects + (int)(numObjects * 8u));
            do
            {
                // Both the count and the pointer step down before pdo runs, so the end address
                // itself is never passed to pdo.
                numObjects--;
                ptr = (adi*)((nint)ptr - 8);
                pdo(ptr);
            }
            while (numObjects != 0);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool pdz()
    {
        // Constant false; it reads no input.
        return false;
    }

    internal static unsafe void pea(adi* pObject)
    {
        pdo(pObject);
    }

    /// <summary>
    /// Element teardown through pdo; bit 1 of A_0 then releases the 8-byte element with a sized
    /// delete. Unlike the entity teardowns, this one has no bit-4 branch.
    /// </summary>
    internal static unsafe void* pec(adi* a, uint A_0)
    {
        pdo(a);
        if ((A_0 & 1) != 0)
        {
            delete(a, 8u);
        }
        return a;
    }

    /// <summary>
    /// Allocates 16 bytes, builds an adj there around ptr through pel, and returns it as a
    /// NativeObjectBase. A null allocation gives a null result without calling pel.
    /// </summary>
    internal static unsafe NativeObjectBase* peg(adi* ptr)
    {
        adj* ptr2 = (adj*)@new(16u);
        bool constructed = false;
        adj* result;
        try
        {
            result = ptr2 != null ? (adj*)pel(ptr2, ptr) : null;
            // This flag is set only after pel returns. If pel throws, the finally block deletes
            // the 16 bytes and the exception keeps propagating.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(ptr2, 16u);
            }
        }
        return (NativeObjectBase*)result;
    }

    /// <summary>
    /// Copies between element ranges by delegating to pej; the array argument a is not used.
    /// </summary>
    internal static unsafe void peh(bmh* a, adi* dest, adi* source, uint len)
    {
        pej(dest, source, len);
    }

    internal static unsafe adi* pei(adi* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Holder constructor for OdGeCompositeCurve2d, the counterpart of pdk.
    /// </summary>
    internal static unsafe bmf* pen(bmf* a, OdGeCompositeCurve2d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, mk.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Hands the abp buffer header, 16 bytes before the stored data address, to pfb.
    /// </summary>
    internal static unsafe void peo(abp* a)
    {
        pfb((abp.Buffer*)(*(int*)a - 16));
    }

    /// <summary>
    /// Element access for abp: pfj is called with the index, then the address data + index * 8 is
    /// returned. Unlike pcu, there is no second call before computing the address.
    /// </summary>
    internal static unsafe aca* peq(abp* a, uint index)
    {
        pfj(a, index);
        return (aca*)(*(int*)a + (int)(index * 8u));
    }

    internal static unsafe bmj* peu(bmk* a)
    {
        return (bmj*)((nint)a + 8);
    }

    internal static unsafe OdGeCompositeCurve3d* pev(bmk* a)
    {
        return (OdGeCompositeCurve3d*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Passes the abp header, which begins with the OdRefCounter, to xrf.
    /// </summary>
    internal static unsafe void pfa(abp.Buffer* a)
    {
        xrf((OdRefCounter*)a);
    }

    /// <summary>
    /// Elements of an abp buffer begin 16 bytes past its header.
    /// </summary>
    internal static unsafe aca* pfd(abp.Buffer* a)
    {
        return (aca*)((nint)a + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pfe(abp* a)
    {
        // Shared-buffer test for abp arrays: true only when the count is above 1.
        return (xre((OdRefCounter*)(*(int*)a - 16)) > 1) ? true : false;
    }

    internal static unsafe abp.Buffer* pff(abp* a)
    {
        return (abp.Buffer*)(*(int*)a - 16);
    }

    /// <summary>
    /// Release of a bmj holder of an OdGeCompositeCurve3d.
    /// </summary>
    internal static unsafe OdGeCompositeCurve3d* pfn(bmj* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeCompositeCurve3d*)result;
    }

    internal static unsafe OdGeCompositeCurve3d* pfo(bmj* a)
    {
        return (OdGeCompositeCurve3d*)(*(int*)a);
    }

    /// <summary>
    /// Release of an aca element that holds an OdGeCurve3d pointer; it returns null when the
    /// element is empty.
    /// </summary>
    internal static unsafe OdGeCurve3d* pfq(aca* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeCurve3d*)result;
    }

    internal static unsafe void* pft(OdGeCompositeCurve3d* a, uint A_0)
    {
        yuc((OdGeEntity3d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    /// <summary>
    /// Teardown for any OdGeCurve3d through yuc; freeing follows bits 1 and 4.
    /// </summary>
    internal static unsafe void* pfu(OdGeCurve3d* a, uint A_0)
    {
        yuc((OdGeEntity3d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete(a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void pfv(OdGeCompositeCurve3d* a)
    {
        yuc((OdGeEntity3d*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool pga()
    {
        return false;
    }

    /// <summary>
    /// The same reverse-order element teardown as pdw, applied to aca elements through pfr.
    /// </summary>
    internal static unsafe void pgb(aca* objects, uint numObjects)
    {
        if (numObjects != 0)
        {
            aca* ptr = (aca*)((nint)objects + (int)(numObjects * 8u));
            do
            {
                numObjects--;
                ptr = (aca*)((nint)ptr - 8);
                pfr(ptr);
            }
            while (numObjects != 0);
        }
    }

    internal static unsafe void pgd(aca* pObject)
    {
        pfr(pObject);
    }

    /// <summary>
    /// Tears down one aca element through pfr; bit 1 then deletes its 8 bytes.
    /// </summary>
    internal static unsafe void* pge(aca* a, uint A_0)
    {
        pfr(a);
        if ((A_0 & 1) != 0)
        {
            delete(a, 8u);
        }
        return a;
    }

    /// <summary>
    /// The same guarded allocate-and-construct as peg, building an acb through pgl; the 16 bytes
    /// are deleted only if pgl throws.
    /// </summary>
    internal static unsafe NativeObjectBase* pgg(aca* ptr)
    {
        acb* ptr2 = (acb*)@new(16u);
        bool constructed = false;
        acb* result;
        try
        {
            result = ptr2 != null ? (acb*)pgl(ptr2, ptr) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(ptr2, 16u);
            }
        }
        return (NativeObjectBase*)result;
    }

    internal static unsafe aca* pgh(aca* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Delegates the range copy to pgj; the array argument is ignored.
    /// </summary>
    internal static unsafe void pgi(abp* a, aca* dest, aca* source, uint len)
    {
        pgj(dest, source, len);
    }

    /// <summary>
    /// Holder constructor for OdGeCompositeCurve3d.
    /// </summary>
    internal static unsafe bmj* pgm(bmj* a, OdGeCompositeCurve3d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, oy.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, ot.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe bmm* pgn(bmn* a)
    {
        return (bmm*)((nint)a + 8);
    }

    internal static unsafe OdGeCone* pgo(bmn* a)
    {
        return (OdGeCone*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Release of a bmm holder of an OdGeCone.
    /// </summary>
    internal static unsafe OdGeCone* pgr(bmm* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeCone*)result;
    }

    internal static unsafe OdGeCone* pgs(bmm* a)
    {
        return (OdGeCone*)(*(int*)a);
    }

    /// <summary>
    /// OdGeCone teardown through yuc with the standard flag handling.
    /// </summary>
    internal static unsafe void* pgu(OdGeCone* a, uint A_0)
    {
        yuc((OdGeEntity3d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void pgv(OdGeCone* a)
    {
        yuc((OdGeEntity3d*)a);
    }

    /// <summary>
    /// Holder constructor for OdGeCone; a null cone gets no count block.
    /// </summary>
    internal static unsafe bmm* pgy(bmm* a, OdGeCone* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, an.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, ml.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, od.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Hands the bks buffer header, located 16 bytes before the data, to phj.
    /// </summary>
    internal static unsafe void pha(bks* a)
    {
        phj((bks.Buffer*)(*(int*)a - 16));
    }

    internal static unsafe bmo* phe(bmp* a)
    {
        return (bmo*)((nint)a + 8);
    }

    internal static unsafe OdGeCubicSplineCurve2d* phf(bmp* a)
    {
        return (OdGeCubicSplineCurve2d*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Calls xrf on the bks header's counter.
    /// </summary>
    internal static unsafe void phi(bks.Buffer* a)
    {
        xrf((OdRefCounter*)a);
    }

    /// <summary>
    /// OdGeVector2d elements begin 16 bytes past the bks header.
    /// </summary>
    internal static unsafe OdGeVector2d* phl(bks.Buffer* a)
    {
        return (OdGeVector2d*)((nint)a + 16);
    }

    internal static unsafe bks.Buffer* phm(bks* a)
    {
        return (bks.Buffer*)(*(int*)a - 16);
    }

    /// <summary>
    /// Release of a bmo holder of an OdGeCubicSplineCurve2d.
    /// </summary>
    internal static unsafe OdGeCubicSplineCurve2d* phq(bmo* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeCubicSplineCurve2d*)result;
    }

    internal static unsafe OdGeCubicSplineCurve2d* phr(bmo* a)
    {
        return (OdGeCubicSplineCurve2d*)(*(int*)a);
    }

    /// <summary>
    /// OdGeCubicSplineCurve2d teardown through yjs, freeing only when bit 1 is set.
    /// </summary>
    internal static unsafe void* pht(OdGeCubicSplineCurve2d* a, uint A_0)
    {
        yjs((OdGeEntity2d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void phu(OdGeCubicSplineCurve2d* a)
    {
        yjs((OdGeEntity2d*)a);
    }

    internal static unsafe void phv(OdGeSplineEnt2d* a)
    {
        yjs((OdGeEntity2d*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool phw(bks* a)
    {
        // True when the bks buffer's count exceeds 1.
        return (xre((OdRefCounter*)(*(int*)a - 16)) > 1) ? true : false;
    }

    /// <summary>
    /// Empty: OdGeVector2d elements get no per-element teardown, so destroying a range is a no-op
    /// for any count.
    /// </summary>
    internal static unsafe void pib(OdGeVector2d* objects, uint numObjects)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool pif()
    {
        return false;
    }

    /// <summary>
    /// The single-element counterpart, also empty.
    /// </summary>
    internal static unsafe void pig(OdGeVector2d* pObject)
    {
    }

    internal static unsafe OdGeVector2d* pil(OdGeVector2d* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Holder constructor for OdGeCubicSplineCurve2d.
    /// </summary>
    internal static unsafe bmo* piq(bmo* a, OdGeCubicSplineCurve2d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, hj.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe bmq* pis(bmr* a)
    {
        return (bmq*)((nint)a + 8);
    }

    internal static unsafe OdGeCubicSplineCurve3d* pit(bmr* a)
    {
        return (OdGeCubicSplineCurve3d*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Release of a bmq holder of an OdGeCubicSplineCurve3d.
    /// </summary>
    internal static unsafe OdGeCubicSplineCurve3d* piw(bmq* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeCubicSplineCurve3d*)result;
    }

    internal static unsafe OdGeCubicSplineCurve3d* piy(bmq* a)
    {
        return (OdGeCubicSplineCurve3d*)(*(int*)a);
    }

    /// <summary>
    /// OdGeCubicSplineCurve3d teardown through yuc.
    /// </summary>
    internal static unsafe void* pja(OdGeCubicSplineCurve3d* a, uint A_0)
    {
        yuc((OdGeEntity3d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void pjb(OdGeCubicSplineCurve3d* a)
    {
        yuc((OdGeEntity3d*)a);
    }

    /// <summary>
    /// Holder constructor for OdGeCubicSplineCurve3d.
    /// </summary>
    internal static unsafe bmq* pje(bmq* a, OdGeCubicSplineCurve3d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, hw.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Initialises an OdGeInterval in place. The first double takes tol, the next two doubles
    /// become 0.0, and the bytes at offsets 24 and 25 are cleared. For tol = 1e-12 the object ends
    /// as {1e-12, 0.0, 0.0, 0, 0}.
    /// </summary>
    internal static unsafe OdGeInterval* pjf(OdGeInterval* a, double tol)
    {
        *(double*)a = tol;
        *(double*)((nint)a + 8) = 0.0;
        *(double*)((nint)a + 16) = 0.0;
        *(sbyte*)((nint)a + 24) = 0;
        *(sbyte*)((nint)a + 25) = 0;
        return a;
    }

    internal static unsafe void pjg(OdGeLine2d* a)
    {
        yjs((OdGeEntity2d*)a);
    }

    /// <summary>
    /// Element access for a yg array of doubles: pjz with the index, then moh on the array, then
    /// data plus index * 8. Index 2 gives an address 16 bytes in.
    /// </summary>
    internal static unsafe double* pjh(yg* a, uint index)
    {
        pjz(a, index);
        moh(a);
        return (double*)(*(int*)a + (int)(index * 8u));
    }

    /// <summary>
    /// Each of the following accessor pairs works like pba and pbb: one returns the holder embedded
    /// at offset 8, the other reads the object pointer stored there.
    /// </summary>
    internal static unsafe bna* pji(bnb* a)
    {
        return (bna*)((nint)a + 8);
    }

    internal static unsafe OdGePointOnCurve2d* pjj(bnb* a)
    {
        return (OdGePointOnCurve2d*)(*(int*)((nint)a + 8));
    }

    internal static unsafe bmy* pjl(bmz* a)
    {
        return (bmy*)((nint)a + 8);
    }

    internal static unsafe OdGePointEnt2d* pjm(bmz* a)
    {
        return (OdGePointEnt2d*)(*(int*)((nint)a + 8));
    }

    internal static unsafe bmw* pjn(bmx* a)
    {
        return (bmw*)((nint)a + 8);
    }

    internal static unsafe OdGeOffsetCurve2d* pjo(bmx* a)
    {
        return (OdGeOffsetCurve2d*)(*(int*)((nint)a + 8));
    }

    internal static unsafe bmu* pjp(bmv* a)
    {
        return (bmu*)((nint)a + 8);
    }

    internal static unsafe OdGeEllipArc2d* pjq(bmv* a)
    {
        return (OdGeEllipArc2d*)(*(int*)((nint)a + 8));
    }

    internal static unsafe bms* pjr(bmt* a)
    {
        return (bms*)((nint)a + 8);
    }

    internal static unsafe OdGeExternalCurve2d* pjs(bmt* a)
    {
        return (OdGeExternalCurve2d*)(*(int*)((nint)a + 8));
    }

    /// <summary>
    /// Calls xrf on the bmh header's counter, as pfa and phi do for their arrays.
    /// </summary>
    internal static unsafe void pjy(bmh.Buffer* a)
    {
        xrf((OdRefCounter*)a);
    }

    /// <summary>
    /// Release of a bna holder of an OdGePointOnCurve2d.
    /// </summary>
    internal static unsafe OdGePointOnCurve2d* pka(bna* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGePointOnCurve2d*)result;
    }

    internal static unsafe OdGePointOnCurve2d* pkb(bna* a)
    {
        return (OdGePointOnCurve2d*)(*(int*)a);
    }

    internal static unsafe OdGePointEnt2d* pkd(bmy* a)
    {
        return (OdGePointEnt2d*)(*(int*)a);
    }

    internal static unsafe OdGeOffsetCurve2d* pke(bmw* a)
    {
        return (OdGeOffsetCurve2d*)(*(int*)a);
    }

    internal static unsafe OdGeEllipArc2d* pkf(bmu* a)
    {
        return (OdGeEllipArc2d*)(*(int*)a);
    }

    internal static unsafe OdGeExternalCurve2d* pkg(bms* a)
    {
        return (OdGeExternalCurve2d*)(*(int*)a);
    }

    /// <summary>
    /// Release of an adm holder of an OdGeLine2d.
    /// </summary>
    internal static unsafe OdGeLine2d* pkh(adm* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeLine2d*)result;
    }

    /// <summary>
    /// Release of an abr holder of a generic OdGeEntity2d, with the same steps as pam.
    /// </summary>
    internal static unsafe OdGeEntity2d* pkj(abr* a)
    {
        uint b = (uint)(*(int*)((nint)a + 4));
        if (b == 0)
        {
            return null;
        }
        odrxFree(b);
        *(int*)((nint)a + 4) = 0;
        int result = *(int*)a;
        *(int*)a = 0;
        return (OdGeEntity2d*)result;
    }

    /// <summary>
    /// OdGePointOnCurve2d teardown through yjs.
    /// </summary>
    internal static unsafe void* pkl(OdGePointOnCurve2d* a, uint A_0)
    {
        yjs((OdGeEntity2d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void* pkm(OdGeLine2d* a, uint A_0)
    {
        yjs((OdGeEntity2d*)a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    /// <summary>
    /// Teardown for a plain OdGeEntity2d, which yjs receives without any cast.
    /// </summary>
    internal static unsafe void* pkn(OdGeEntity2d* a, uint A_0)
    {
        yjs(a);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)a, 4u);
            }
            else
            {
                odrxFree(a);
            }
        }
        return a;
    }

    internal static unsafe void pko(OdGePointOnCurve2d* a)
    {
        yjs((OdGeEntity2d*)a);
    }

    internal static unsafe void pkp(OdGePointEnt2d* a)
    {
        yjs((OdGeEntity2d*)a);
    }

    /// <summary>
    /// Reads the word 8 bytes into a NativeObjectBase and treats it as an OdGeCurve2d pointer.
    /// </summary>
    internal static unsafe OdGeCurve2d* pkr(NativeObjectBase* mptr)
    {
        return (OdGeCurve2d*)(*(int*)((nint)mptr + 8));
    }

    /// <summary>
    /// Holder constructor for OdGePointOnCurve2d.
    /// </summary>
    internal static unsafe bna* pkz(bna* a, OdGePointOnCurve2d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe adm* pla(adm* a, OdGeLine2d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    /// <summary>
    /// Builds an adi element around an OdGeCurve2d; it is the counterpart of pdn.
    /// </summary>
    internal static unsafe adi* pee(adi* a, OdGeCurve2d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    /// <summary>
    /// Holder constructor for a generic OdGeEntity2d, matching pkj.
    /// </summary>
    internal static unsafe abr* plb(abr* a, OdGeEntity2d* pObject)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)pObject;
        if (pObject != null)
        {
            void* b = odrxAlloc(4u);
            *(int*)((nint)a + 4) = (int)b;
            *(int*)b = 1;
        }
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, lo.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Forwards to plw with the same arguments.
    /// </summary>
    internal static unsafe bcn* plg(bcn* a, uint index, OdGeCurve2d** val)
    {
        return plw(a, index, val);
    }

    [SpecialName]
    internal static unsafe bcn* pli(bcn* a, bcn* source)
    {
        // Copies source's data address into a, so both arrays now address the same elements. xrf
        // is then called on the header 16 bytes before that address.
        int num = *(int*)source;
        *(int*)a = num;
        xrf((OdRefCounter*)(num - 16));
        return a;
    }

    /// <summary>
    /// Element access for an array of raw OdGeCurve2d pointers: pma with the index, then pmb, then
    /// data + index * 4. Index 5 lands 20 bytes in.
    /// </summary>
    internal static unsafe OdGeCurve2d** pll(bcn* a, uint index)
    {
        pma(a, index);
        pmb(a);
        return (OdGeCurve2d**)(*(int*)a + (int)(index * 4u));
    }

    internal static unsafe void plp(bcn.Buffer* a)
    {
        xrf((OdRefCounter*)a);
    }

    internal static unsafe OdGeCurve2d** pls(bcn.Buffer* a)
    {
        // Pointer elements begin 16 bytes past the bcn header.
        return (OdGeCurve2d**)((nint)a + 16);
    }

    internal static unsafe bcn.Buffer* plt(bcn* a)
    {
        return (bcn.Buffer*)(*(int*)a - 16);
    }

    /// <summary>
    /// Returns the stored data address itself, the base of the pointer elements.
    /// </summary>
    internal static unsafe OdGeCurve2d** plu(bcn* a)
    {
        return (OdGeCurve2d**)(*(int*)a);
    }

    /// <summary>
    /// Empty: raw pointers have nothing to tear down.
    /// </summary>
    internal static unsafe void pmc(OdGeCurve2d** objects, uint numObjects)
    {
    }

    internal static unsafe void pmd(OdGeCurve2d** pDestination, OdGeCurve2d** pSource, uint numElements)
    {
        // numElements << 2 turns a pointer count into bytes, so 6 pointers move 24 bytes. memmove
        // keeps overlapping ranges correct.
        memmove(pDestination, pSource, numElements << 2);
    }
}
