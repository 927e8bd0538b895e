/*
 * Provides small unsafe helpers over raw native memory, plus the callbacks that carry subentity
 * overrule calls from native code into a managed overrule. Most helpers treat a wrapper as a
 * single 32-bit slot at offset 0: readers return it cast to an object pointer, and constructors
 * clear it before passing a source's first 32-bit value to another routine. Array helpers assume a
 * buffer whose 16-byte header comes before the element data, and convert between the two
 * addresses. The overrule callbacks either call a managed object reached through a field 20 bytes
 * into the native overrule, turning Teigha.Runtime.Exception into an OdResult, or hand the call to
 * a base routine.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Clears the slot at offset 0 before ujl receives the first 32-bit value of pObject, so ujl
    /// never runs on whatever bytes the storage held before. Returns self, so the call can be used
    /// where the constructed value is expected.
    /// </summary>
    internal static unsafe avh* ujj(avh* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        ujl(self, *(int*)pObject);
        return self;
    }

    /// <summary>
    /// Placement form: size and the tag are ignored, and location comes back unchanged. No memory
    /// is obtained here; the caller constructs into storage it already owns. Every tag type below
    /// has its own identical pair, so the tag alone picks the overload.
    /// </summary>
    internal static unsafe void* @new(uint size, void* location, fh.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, fh.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, ia.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, ia.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Returns the slot at offset 0 as the object pointer without any check. An empty wrapper, with
    /// the slot at zero, yields a null pointer.
    /// </summary>
    internal static unsafe OdDbPointCloudDefEx* ujq(apk* self)
    {
        return *(OdDbPointCloudDefEx**)self;
    }

    /// <summary>
    /// Attaching constructor: stores pObject as it is and makes no other call. attachTag is never
    /// read; it only selects this overload over the one that takes an OdRxObjectPtr.
    /// </summary>
    internal static unsafe apk* ujs(apk* self, OdDbPointCloudDefEx* pObject, OdRxObjMod attachTag)
    {
        *(OdDbPointCloudDefEx**)self = pObject;
        return self;
    }

    /// <summary>
    /// ujt and uju below read the same slot in the same way, so either one can be called.
    /// </summary>
    internal static unsafe OdDbPointCloudEx* ujt(apl* self)
    {
        return *(OdDbPointCloudEx**)self;
    }

    internal static unsafe OdDbPointCloudEx* uju(apl* self)
    {
        return *(OdDbPointCloudEx**)self;
    }

    /// <summary>
    /// Same two steps as ujj, but the final setup goes through uka. The clear has to come first so
    /// that uka sees a zeroed slot.
    /// </summary>
    internal static unsafe apl* ujw(apl* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        uka(self, *(int*)pObject);
        return self;
    }

    /// <summary>
    /// Default constructor: it only zeroes the slot, which leaves an empty wrapper that the readers
    /// report as null.
    /// </summary>
    internal static unsafe apl* ujw(apl* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, el.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, el.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, iz.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, iz.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, lc.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, lc.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Reader for the OdDbMPolygon wrapper. Its constructor at uke follows the clear-then-ukh
    /// pattern.
    /// </summary>
    internal static unsafe OdDbMPolygon* ukc(aps* self)
    {
        return *(OdDbMPolygon**)self;
    }

    internal static unsafe aps* uke(aps* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        ukh(self, *(int*)pObject);
        return self;
    }

    internal static unsafe OdDbHatch* ukf(asx* self)
    {
        return *(OdDbHatch**)self;
    }

    internal static unsafe void* @new(uint size, void* location, il.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, il.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// ukj and ukk are identical readers of the slot at offset 0.
    /// </summary>
    internal static unsafe OdDbPolygonMeshVertex* ukj(afz* self)
    {
        return *(OdDbPolygonMeshVertex**)self;
    }

    internal static unsafe OdDbPolygonMeshVertex* ukk(afz* self)
    {
        return *(OdDbPolygonMeshVertex**)self;
    }

    internal static unsafe void* @new(uint size, void* location, cf.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, cf.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, gd.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, gd.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, hi.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, hi.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDb2dVertex* ukl(afp* self)
    {
        return *(OdDb2dVertex**)self;
    }

    internal static unsafe OdDb2dVertex* ukm(afp* self)
    {
        return *(OdDb2dVertex**)self;
    }

    /// <summary>
    /// Unlike the OdRxObjectPtr constructors, this one writes nothing to the slot itself. All setup
    /// from the raw OdDb2dVertex pointer is left to uko.
    /// </summary>
    internal static unsafe afp* ukn(afp* self, OdDb2dVertex* pObject)
    {
        uko(self, pObject);
        return self;
    }

    /// <summary>
    /// Zeroes the slot, so the afp wrapper starts out empty.
    /// </summary>
    internal static unsafe afp* lvl(afp* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, oa.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, oa.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDb3dPolylineVertex* ukq(afy* self)
    {
        return *(OdDb3dPolylineVertex**)self;
    }

    internal static unsafe OdDb3dPolylineVertex* ukr(afy* self)
    {
        return *(OdDb3dPolylineVertex**)self;
    }

    internal static unsafe void* @new(uint size, void* location, dm.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, dm.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Passes the buffer's start address to xrf as an OdRefCounter. This matches the layout used by
    /// ukx, where the header, not the elements, begins at the buffer address.
    /// </summary>
    internal static unsafe void uku(cbc.Buffer* self)
    {
        xrf((OdRefCounter*)self);
    }

    /// <summary>
    /// Element data starts 16 bytes past the header. For example, a buffer at address 0x1000 has
    /// its first OdDbTypedId at 0x1010.
    /// </summary>
    internal static unsafe OdDbTypedId* ukx(cbc.Buffer* self)
    {
        return (OdDbTypedId*)((nint)self + 16);
    }

    /// <summary>
    /// Does nothing for any count, zero included. OdDbTypedId elements get no per-element teardown
    /// here.
    /// </summary>
    internal static unsafe void uky(OdDbTypedId* objects, uint numObjects)
    {
    }

    internal static unsafe void* @new(uint size, void* location, rc.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, rc.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, qk.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, qk.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Reader for the OdDbRadialDimension wrapper. ulc builds it by clearing the slot and then
    /// calling ule.
    /// </summary>
    internal static unsafe OdDbRadialDimension* ula(avs* self)
    {
        return *(OdDbRadialDimension**)self;
    }

    internal static unsafe avs* ulc(avs* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        ule(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, fa.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, fa.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDbRadialDimensionLarge* ulg(cib* self)
    {
        return *(OdDbRadialDimensionLarge**)self;
    }

    internal static unsafe cib* uli(cib* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        ulk(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, mi.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, mi.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDbRasterImage* uln(aua* self)
    {
        return *(OdDbRasterImage**)self;
    }

    /// <summary>
    /// Clears the slot and then calls ulu with the source's first 32-bit value, in the same order
    /// as the other OdRxObjectPtr constructors.
    /// </summary>
    internal static unsafe aua* ulp(aua* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        ulu(self, *(int*)pObject);
        return self;
    }

    /// <summary>
    /// Zeroes the slot and then stores the address that msc returns, moved 16 bytes forward. The
    /// wrapper therefore points at the element data, not at the header.
    /// </summary>
    internal static unsafe xu* lwl(xu* self, uint physicalLength, int growLength)
    {
        *(int*)self = 0;

        int grow;
        // A growLength of zero is replaced by 8. Any other value, negative ones included, is
        // passed to msc unchanged.
        if (growLength != 0)
        {
            grow = growLength;
        }
        else
        {
            grow = 8;
        }

        // Worked example: lwl(self, 10, 0) calls msc(10, 8). If msc returns 0x2000, the slot ends
        // up holding 0x2010.
        growLength = grow;
        *(int*)self = (int)((nint)msc(physicalLength, growLength) + 16);
        return self;
    }

    internal static unsafe OdDbRasterImageDef* ulq(aud* self)
    {
        return *(OdDbRasterImageDef**)self;
    }

    /// <summary>
    /// This overload takes an OdBaseObjectPtr, and the one at uls further down takes an
    /// OdRxObjectPtr. Both read the source's first 32-bit value and both finish through ulw.
    /// </summary>
    internal static unsafe aud* uls(aud* self, OdBaseObjectPtr* pObject)
    {
        *(int*)self = 0;
        ulw(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, mj.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, mj.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Same read as ulq, offered as a second entry point for the aud wrapper.
    /// </summary>
    internal static unsafe OdDbRasterImageDef* uma(aud* self)
    {
        return *(OdDbRasterImageDef**)self;
    }

    internal static unsafe aud* uls(aud* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        ulw(self, *(int*)pObject);
        return self;
    }

    /// <summary>
    /// Same clear-then-set order as above, with rkb doing the setup from an OdBaseObjectPtr.
    /// </summary>
    internal static unsafe vu* rjz(vu* self, OdBaseObjectPtr* pObject)
    {
        *(int*)self = 0;
        rkb(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, qh.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, qh.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Reader for the OdDbRasterVariables wrapper. lsz builds it through ume.
    /// </summary>
    internal static unsafe OdDbRasterVariables* adnn(atz* self)
    {
        return *(OdDbRasterVariables**)self;
    }

    internal static unsafe atz* lsz(atz* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        ume(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, gf.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, gf.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDbRay* umh(avz* self)
    {
        return *(OdDbRay**)self;
    }

    internal static unsafe avz* umj(avz* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        uml(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, ji.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, ji.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, ag.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, ag.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Reader for the OdDbRegAppTableRecord wrapper. ump builds it through umr.
    /// </summary>
    internal static unsafe OdDbRegAppTableRecord* umn(awe* self)
    {
        return *(OdDbRegAppTableRecord**)self;
    }

    internal static unsafe awe* ump(awe* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        umr(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, av.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, av.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDbRegion* umt(avq* self)
    {
        return *(OdDbRegion**)self;
    }

    internal static unsafe avq* umv(avq* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        umx(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, hs.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, hs.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// unb, une and unh are readers for three separate wrapper types, and each has its own
    /// constructor pair below.
    /// </summary>
    internal static unsafe OdDbRenderGlobal* unb(arh* self)
    {
        return *(OdDbRenderGlobal**)self;
    }

    internal static unsafe arh* und(arh* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        unl(self, *(int*)pObject);
        return self;
    }

    internal static unsafe OdDbRenderEnvironment* une(ari* self)
    {
        return *(OdDbRenderEnvironment**)self;
    }

    internal static unsafe ari* ung(ari* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        unn(self, *(int*)pObject);
        return self;
    }

    internal static unsafe OdDbRenderSettings* unh(arl* self)
    {
        return *(OdDbRenderSettings**)self;
    }

    internal static unsafe arl* unj(arl* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        unp(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, os.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, os.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Returns the slot at offset 0 as a raw byte pointer. No length is known from the wrapper
    /// itself.
    /// </summary>
    internal static unsafe byte* adoz(aay* self)
    {
        return *(byte**)self;
    }

    /// <summary>
    /// Copy-style constructor from another vv: it passes that wrapper's first 32-bit value straight
    /// to unt without zeroing self first.
    /// </summary>
    internal static unsafe vv* unq(vv* self, vv* pObject)
    {
        unt(self, *(int*)pObject);
        return self;
    }

    /// <summary>
    /// Detach: it takes the pointer out, then zeroes the slot, so the wrapper is empty afterwards.
    /// The returned OdResBuf now rests with the caller, and a later read through uns returns null.
    /// </summary>
    internal static unsafe OdResBuf* unr(vv* self)
    {
        OdResBuf* resBuf = *(OdResBuf**)self;
        *(int*)self = 0;
        return resBuf;
    }

    /// <summary>
    /// Attaches pObject without any other step. This is the counterpart to unr, which gives the
    /// pointer back out.
    /// </summary>
    internal static unsafe vv* kdd(vv* self, OdResBuf* pObject, OdRxObjMod attachTag)
    {
        *(OdResBuf**)self = pObject;
        return self;
    }

    /// <summary>
    /// Reads the pointer but leaves it in place, unlike unr, which also clears it.
    /// </summary>
    internal static unsafe OdResBuf* uns(vv* self)
    {
        return *(OdResBuf**)self;
    }

    internal static unsafe void* @new(uint size, void* location, lv.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, lv.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, nx.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, nx.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Always runs acvl on self first. Bit 0 of flags then decides whether delete is also called
    /// with a size of 4. For example, flags 1 runs acvl and then delete, while flags 0 runs acvl
    /// only. Self is returned in both cases.
    /// </summary>
    internal static unsafe void* unu(OdDbRevolveOptions* self, uint flags)
    {
        acvl(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 4u);
        }

        return (void*)self;
    }

    internal static unsafe void* @new(uint size, void* location, fi.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, fi.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDbRotatedDimension* unw(avw* self)
    {
        return *(OdDbRotatedDimension**)self;
    }

    internal static unsafe avw* uny(avw* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        uoa(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, eg.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, eg.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, ku.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, ku.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, ca.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, ca.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Reader for the OdDbSection wrapper. uog builds it through uok.
    /// </summary>
    internal static unsafe OdDbSection* uoe(asw* self)
    {
        return *(OdDbSection**)self;
    }

    internal static unsafe asw* uog(asw* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        uok(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, dy.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, dy.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Only a reader is present for the section manager iterator wrapper. The manager itself has
    /// the pair uoo and uoq.
    /// </summary>
    internal static unsafe OdDbSectionManagerIterator* uom(ast* self)
    {
        return *(OdDbSectionManagerIterator**)self;
    }

    internal static unsafe OdDbSectionManager* uoo(asu* self)
    {
        return *(OdDbSectionManager**)self;
    }

    internal static unsafe asu* uoq(asu* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        uot(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, hq.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, hq.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDbSectionSettings* uov(asv* self)
    {
        return *(OdDbSectionSettings**)self;
    }

    internal static unsafe asv* uox(asv* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        uoz(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, gw.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, gw.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDbSequenceEnd* upc(cie* self)
    {
        return *(OdDbSequenceEnd**)self;
    }

    internal static unsafe cie* upe(cie* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        upg(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, ko.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, ko.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe OdDbSkyBackground* upi(atm* self)
    {
        return *(OdDbSkyBackground**)self;
    }

    internal static unsafe atm* upk(atm* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        upm(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, nn.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, nn.__clr_placement_new_t placementTag)
    {
    }

    internal static unsafe void* @new(uint size, void* location, jx.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, jx.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Lays out a subentity id as two 32-bit fields: type at offset 0 and index at offset 4. For
    /// example, sdj(id, type, 3) writes the type value and then 3, and utc and utd read them back.
    /// </summary>
    internal static unsafe OdDbSubentId* sdj(OdDbSubentId* self, OdDb.SubentType type, int index)
    {
        *(int*)self = (int)type;
        *(int*)((nint)self + 4) = index;
        return self;
    }

    /// <summary>
    /// The slot holds the element address, so moving back 16 bytes gives the buffer header that uqh
    /// receives. upu does the same for cih through uqd.
    /// </summary>
    internal static unsafe void upp(cig* self)
    {
        uqh(*(int*)self - 16);
    }

    internal static unsafe void upu(cih* self)
    {
        uqd(*(int*)self - 16);
    }

    internal static unsafe OdDbSweptSurface* upy(cif* self)
    {
        return *(OdDbSweptSurface**)self;
    }

    internal static unsafe cif* uqa(cif* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        uqx(self, *(int*)pObject);
        return self;
    }

    /// <summary>
    /// Zeroes the slot, so the afl wrapper starts out empty. afl is the element type of the cig
    /// buffer, as uqj below shows.
    /// </summary>
    internal static unsafe afl* lvw(afl* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe OdDbRegion* uqb(avq* self)
    {
        return *(OdDbRegion**)self;
    }

    /// <summary>
    /// Parameterless overload of umv: it only clears the slot and does not call umx.
    /// </summary>
    internal static unsafe avq* umv(avq* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Same header handling as uku, applied to the cih buffer.
    /// </summary>
    internal static unsafe void uqc(cih.Buffer* self)
    {
        xrf((OdRefCounter*)self);
    }

    /// <summary>
    /// In a cih buffer each element is a 4-byte OdDbSubentId pointer, and the first one lies 16
    /// bytes past the header.
    /// </summary>
    internal static unsafe OdDbSubentId** uqf(cih.Buffer* self)
    {
        return (OdDbSubentId**)((nint)self + 16);
    }

    internal static unsafe void uqg(cig.Buffer* self)
    {
        xrf((OdRefCounter*)self);
    }

    internal static unsafe afl* uqj(cig.Buffer* self)
    {
        return (afl*)((nint)self + 16);
    }

    /// <summary>
    /// Inverse of uqj: subtracting 16 from the stored element address gives back the header
    /// address. uqq does the same for cih.
    /// </summary>
    internal static unsafe cig.Buffer* uql(cig* self)
    {
        return (cig.Buffer*)(*(int*)self - 16);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool uqp(cih* self)
    {
        // Returns true only when xre, given the header address, returns more than 1. A result of 0
        // or 1 gives false.
        return xre(*(int*)self - 16) > 1;
    }

    internal static unsafe cih.Buffer* uqq(cih* self)
    {
        return (cih.Buffer*)(*(int*)self - 16);
    }

    /// <summary>
    /// Copies one 4-byte pointer slot from value into pElement. usa below is identical.
    /// </summary>
    internal static unsafe void uqv(OdDbSubentId** pElement, OdDbSubentId** value)
    {
        *(int*)pElement = *(int*)value;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ura(cig* self)
    {
        return xre(*(int*)self - 16) > 1;
    }

    /// <summary>
    /// Calls urn on each 4-byte element in turn, from last to first. With numObjects 3, it starts
    /// from objects+12 and calls urn at +8, then +4, then +0. A count of zero touches nothing.
    /// </summary>
    internal static unsafe void ure(afl* objects, uint numObjects)
    {
        if (numObjects != 0)
        {
            afl* obj1 = (afl*)((int)(numObjects * 4u) + (nint)objects);
            do
            {
                numObjects = numObjects - 1u;
                obj1 = (afl*)((nint)obj1 - 4);
                urn(obj1);
            }
            while (numObjects != 0u);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool urh()
    {
        return false;
    }

    /// <summary>
    /// Does nothing at all: OdDbSubentId pointer elements need no per-element teardown.
    /// </summary>
    internal static unsafe void uri(OdDbSubentId** objects, uint numObjects)
    {
    }

    /// <summary>
    /// Copies numElements 4-byte entries from the first to the last. Because of that order,
    /// overlapping ranges copy correctly only when pDestination is at or before pSource.
    /// </summary>
    internal static unsafe void urj(OdDbSubentId** pDestination, OdDbSubentId** pSource, uint numElements)
    {
        if (numElements != 0u)
        {
            // The distance between the two ranges is worked out once. Each store then writes at
            // the current source address plus that distance, so only pSource moves. For example,
            // with a distance of 8 and 2 elements, source+0 goes to +8, then source+4 goes to +12.
            int offset = (int)((nint)pDestination - (nint)pSource);
            do
            {
                numElements = numElements - 1u;
                *(int*)(offset + (nint)pSource) = *(int*)pSource;
                pSource = (OdDbSubentId**)((nint)pSource + 4);
            }
            while (numElements != 0u);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool urm()
    {
        return false;
    }

    internal static unsafe void urq(OdDbSubentId** pObject)
    {
    }

    /// <summary>
    /// Reads the afl slot as an OdDb3dSolid pointer.
    /// </summary>
    internal static unsafe OdDb3dSolid* adng(afl* self)
    {
        return *(OdDb3dSolid**)self;
    }

    /// <summary>
    /// Returns its argument unchanged. urw and utb are the same for their own element types.
    /// </summary>
    internal static unsafe OdDbSubentId** urt(OdDbSubentId** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The same front-to-back copy as urj. self is never read.
    /// </summary>
    internal static unsafe void uru(cih* self, OdDbSubentId** dest, OdDbSubentId** source, uint len)
    {
        OdDbSubentId** i;
        uint num = len;
        i = source;
        if (len != 0u)
        {
            int offset = (int)((nint)dest - (nint)source);
            do
            {
                num = num - 1u;
                *(int*)(offset + (nint)i) = *(int*)i;
                i = (OdDbSubentId**)((nint)i + 4);
            }
            while (num != 0u);
        }
    }

    internal static unsafe afl* urw(afl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identical to urj, including the limit on overlapping ranges.
    /// </summary>
    internal static unsafe void ury(OdDbSubentId** pDestination, OdDbSubentId** pSource, uint numElements)
    {
        if (numElements != 0u)
        {
            int offset = (int)((nint)pDestination - (nint)pSource);
            do
            {
                numElements = numElements - 1u;
                *(int*)(offset + (nint)pSource) = *(int*)pSource;
                pSource = (OdDbSubentId**)((nint)pSource + 4);
            }
            while (numElements != 0u);
        }
    }

    internal static unsafe void usa(OdDbSubentId** pElement, OdDbSubentId** value)
    {
        *(int*)pElement = *(int*)value;
    }

    internal static unsafe void* @new(uint size, void* location, sn.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, sn.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Reader for the OdDbSolidBackground wrapper. use builds it through usg.
    /// </summary>
    internal static unsafe OdDbSolidBackground* usc(atq* self)
    {
        return *(OdDbSolidBackground**)self;
    }

    internal static unsafe atq* use(atq* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        usg(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, en.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, en.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// qwk and qwn follow the clear-then-set order, using usj and usk.
    /// </summary>
    internal static unsafe avg* qwk(avg* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        usj(self, *(int*)pObject);
        return self;
    }

    internal static unsafe ayc* qwn(ayc* self, OdRxObjectPtr* pObject)
    {
        *(int*)self = 0;
        usk(self, *(int*)pObject);
        return self;
    }

    internal static unsafe void* @new(uint size, void* location, io.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, io.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Zeroes all 40 bytes field by field: four doubles at offsets 0 to 31 and four shorts at
    /// offsets 32 to 39.
    /// </summary>
    internal static unsafe MeshFaceterSettings* usl(MeshFaceterSettings* self)
    {
        *(double*)self = 0d;
        *(double*)((nint)self + 8) = 0d;
        *(double*)((nint)self + 16) = 0d;
        *(double*)((nint)self + 24) = 0d;
        *(short*)((nint)self + 32) = 0;
        *(short*)((nint)self + 34) = 0;
        *(short*)((nint)self + 36) = 0;
        *(short*)((nint)self + 38) = 0;
        return self;
    }

    internal static unsafe OdDbSurface* usr(avp* self)
    {
        return *(OdDbSurface**)self;
    }

    /// <summary>
    /// Zeroes the slot, so the OdDbSurface wrapper starts out empty and usr returns null.
    /// </summary>
    internal static unsafe avp* ust(avp* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe void usx(int* pElement, int* value)
    {
        // memmove copies exactly 4 bytes from value into pElement, and gives the right result even
        // if the two locations overlap.
        memmove((void*)pElement, (void*)value, 4u);
    }

    internal static unsafe int* utb(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* @new(uint size, void* location, rx.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, rx.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Reads the type field at offset 0 that sdj wrote.
    /// </summary>
    internal static unsafe OdDb.SubentType utc(OdDbSubentId* self)
    {
        return (OdDb.SubentType)(*(int*)self);
    }

    /// <summary>
    /// Reads the index field at offset 4 that sdj wrote.
    /// </summary>
    internal static unsafe int utd(OdDbSubentId* self)
    {
        return *(int*)((nint)self + 4);
    }

    internal static unsafe void* @new(uint size, void* location, eo.__clr_placement_new_t placementTag)
    {
        return location;
    }

    internal static unsafe void delete(void* memory, void* location, eo.__clr_placement_new_t placementTag)
    {
    }

    /// <summary>
    /// Native entry for deleting subentity paths. uuf turns the field 20 bytes into self into the
    /// managed object whose DeleteSubentPaths is called. The entity is wrapped through
    /// RXObject.Create, and the native path array is copied into a managed array first.
    /// </summary>
    internal static unsafe OdResult ute(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, abj* paths)
    {
        try
        {
            uuf((cim*)((nint)self + 20)).DeleteSubentPaths((Teigha.DatabaseServices.Entity)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject), Teigha.DatabaseServices.FullSubentityPath.CopyToManagedArray(paths));
        }
        catch (Teigha.Runtime.Exception e)
        {
            // Only Teigha.Runtime.Exception is turned into its ErrorStatus code. Any other
            // exception type is not caught here and leaves the method.
            return (OdResult)e.ErrorStatus;
        }
        return OdResult.eOk;
    }

    /// <summary>
    /// Skips the managed object and hands the call to adaw, with self treated as the native
    /// OdDbSubentityOverrule.
    /// </summary>
    internal static unsafe OdResult utf(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, abj* paths)
    {
        return adaw((OdDbSubentityOverrule*)self, pSubject, paths);
    }

    /// <summary>
    /// Wraps xform in a Matrix3d before anything else, then passes it with the entity and the
    /// copied paths to TransformSubentPathsBy. The exception mapping is the same as in ute.
    /// </summary>
    internal static unsafe OdResult utg(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, abj* paths, OdGeMatrix3d* xform)
    {
        try
        {
            Teigha.Geometry.Matrix3d matrix3d = new Teigha.Geometry.Matrix3d(xform);
            uuf((cim*)((nint)self + 20)).TransformSubentPathsBy((Teigha.DatabaseServices.Entity)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject), Teigha.DatabaseServices.FullSubentityPath.CopyToManagedArray(paths), matrix3d);
        }
        catch (Teigha.Runtime.Exception e)
        {
            return (OdResult)e.ErrorStatus;
        }
        return OdResult.eOk;
    }

    /// <summary>
    /// Base route for transforms: the arguments go to adax unchanged.
    /// </summary>
    internal static unsafe OdResult uth(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, abj* paths, OdGeMatrix3d* xform)
    {
        return adax((OdDbSubentityOverrule*)self, pSubject, paths, xform);
    }

    /// <summary>
    /// Grip query for a single path. Instead of copying, the native path pointer is wrapped through
    /// an IntPtr into a FullSubentityPath, and the grips array is wrapped in a GripDataCollection.
    /// bitflags is cast straight to GetGripPointsFlags, so its bit values carry over as they are.
    /// </summary>
    internal static unsafe OdResult uti(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, OdDbFullSubentPath* path, bcp* grips, double curViewUnitSize, int gripSize, OdGeVector3d* curViewDir, uint bitflags)
    {
        try
        {
            Teigha.DatabaseServices.FullSubentityPath fullSubentityPath;
            nint pointer;

            Teigha.Geometry.Vector3d vector3d = new Teigha.Geometry.Vector3d(curViewDir);
            pointer = new global::System.IntPtr((void*)path);
            fullSubentityPath = new Teigha.DatabaseServices.FullSubentityPath(pointer);

            uuf((cim*)((nint)self + 20)).GetGripPointsAtSubentPath((Teigha.DatabaseServices.Entity)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject), fullSubentityPath, new Teigha.DatabaseServices.GripDataCollection(grips), curViewUnitSize, gripSize, vector3d, (Teigha.DatabaseServices.GetGripPointsFlags)bitflags);
        }
        catch (Teigha.Runtime.Exception e)
        {
            return (OdResult)e.ErrorStatus;
        }
        return OdResult.eOk;
    }

    /// <summary>
    /// Base route for the grip query: the arguments go to aday unchanged.
    /// </summary>
    internal static unsafe OdResult utj(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, OdDbFullSubentPath* path, bcp* grips, double curViewUnitSize, int gripSize, OdGeVector3d* curViewDir, uint bitflags)
    {
        return aday((OdDbSubentityOverrule*)self, pSubject, path, grips, curViewUnitSize, gripSize, curViewDir, bitflags);
    }

    /// <summary>
    /// Moves grips by offset. gripAppData is cast to bcp* and wrapped by the two-argument
    /// GripDataCollection constructor with false, unlike the single-argument wrapping in uti.
    /// bitflags becomes MoveGripPointsFlags.
    /// </summary>
    internal static unsafe OdResult utk(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, abj* paths, bcq* gripAppData, OdGeVector3d* offset, uint bitflags)
    {
        try
        {
            Teigha.Geometry.Vector3d vector3d = new Teigha.Geometry.Vector3d(offset);
            uuf((cim*)((nint)self + 20)).MoveGripPointsAtSubentPaths((Teigha.DatabaseServices.Entity)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject), Teigha.DatabaseServices.FullSubentityPath.CopyToManagedArray(paths), new Teigha.DatabaseServices.GripDataCollection((bcp*)gripAppData, false), vector3d, (Teigha.DatabaseServices.MoveGripPointsFlags)bitflags);
        }
        catch (Teigha.Runtime.Exception e)
        {
            return (OdResult)e.ErrorStatus;
        }
        return OdResult.eOk;
    }

    internal static unsafe OdResult utl(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, abj* paths, bcq* gripAppData, OdGeVector3d* offset, uint bitflags)
    {
        return adaz((OdDbSubentityOverrule*)self, pSubject, paths, gripAppData, offset, bitflags);
    }

    /// <summary>
    /// Pick-path lookup has no managed route here; the arguments go directly to adba.
    /// </summary>
    internal static unsafe OdResult utn(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, OdDb.SubentType t, int gsMark, OdGePoint3d* pickPoint, OdGeMatrix3d* viewXform, abj* subentPaths, zm* pEntAndInsertStack)
    {
        return adba((OdDbSubentityOverrule*)self, pSubject, t, gsMark, pickPoint, viewXform, subentPaths, pEntAndInsertStack);
    }

    /// <summary>
    /// GS marker lookup for a path goes straight to adbb.
    /// </summary>
    internal static unsafe OdResult utp(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, OdDbFullSubentPath* subPath, abo* gsMarkers)
    {
        return adbb((OdDbSubentityOverrule*)self, pSubject, subPath, gsMarkers);
    }

    /// <summary>
    /// Goes straight to adbd with the transform matrix.
    /// </summary>
    internal static unsafe OdResult utt(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, OdGeMatrix3d* xMat)
    {
        return adbd((OdDbSubentityOverrule*)self, pSubject, xMat);
    }

    /// <summary>
    /// Extents of a subentity path go straight to adbe. Its OdResult is returned unchanged.
    /// </summary>
    internal static unsafe OdResult utv(Teigha.DatabaseServices.MgSubentityOverrule* self, OdDbEntity* pSubject, OdDbFullSubentPath* path, OdGeExtents3d* extents)
    {
        return adbe((OdDbSubentityOverrule*)self, pSubject, path, extents);
    }
}
