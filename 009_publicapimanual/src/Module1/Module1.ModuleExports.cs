/*
 * Small helpers over raw native memory: most take a pointer to a native object and read or write
 * fields at fixed byte offsets, or forward the pointer to another helper such as xri, zid, xqh,
 * xsj or odrxFree. Material color, material map and mapper structures are filled in place by an
 * initializer and then used through getter and setter pairs on the same offsets, so every accessor
 * for a type must agree with that type's layout. Interval, grip-data and shadow helpers pick flags
 * and numbers out of those layouts. Release wrappers end in odrxFree, the module entry points keep
 * one cached module pointer in eln, and the remaining helpers wrap holders that keep an object
 * pointer at offset 0 or 8.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe OdGiMaterialTexture* kno(OdGiMaterialTexture* self)
    {
        // Does no work and hands back the same pointer, so callers can use it where an initialized
        // pointer is expected.
        return self;
    }

    internal static unsafe void knp(OdGiMaterialTexture* self)
    {
        // The material texture pointer is passed on unchanged as an OdRxObject pointer; all the
        // work is done by xri.
        xri((OdRxObject*)self);
    }

    /// <summary>
    /// Mapper layout used throughout this file: ints at offsets 0, 4, 8 and 12 (projection, two
    /// tiling values, auto-transform) followed by a matrix at offset 16.
    /// </summary>
    internal static unsafe OdGiMapper* knr(OdGiMapper* self)
    {
        *(int*)self = 1;
        *(int*)((byte*)self + 4) = 1;
        *(int*)((byte*)self + 8) = 1;
        *(int*)((byte*)self + 12) = 1;
        // The four ints are set to 1 first, and then the matrix at offset 16 is handed to zid; kob
        // repeats this same sequence for the mapper embedded in a material map.
        zid((OdGeMatrix3d*)((byte*)self + 16));
        return self;
    }

    /// <summary>
    /// Material color layout: method int at 0, factor double at 8, entity color at 16. The result
    /// is method 0, factor 1.0 and a color whose first int is zeroed before knf applies kByColor.
    /// </summary>
    internal static unsafe OdGiMaterialColor* knu(OdGiMaterialColor* self)
    {
        *(int*)self = 0;
        *(double*)((byte*)self + 8) = 1.0;
        // The color field starts at offset 16 and not 8, because the factor double takes bytes 8
        // to 15.
        OdCmEntityColor* color = (OdCmEntityColor*)((byte*)self + 16);
        *(int*)color = 0;
        // The first int is cleared before knf runs, so knf sets the color method on zeroed storage
        // rather than on whatever the memory held before.
        knf((uint*)color, OdCmEntityColor.ColorMethod.kByColor);
        return self;
    }

    /// <summary>
    /// Stores the enum's integer value exactly as given, with no check, so an undefined Method
    /// value is written and later read back by kny unchanged.
    /// </summary>
    internal static unsafe void knv(OdGiMaterialColor* self, OdGiMaterialColor.Method method)
    {
        *(int*)self = (int)method;
    }

    /// <summary>
    /// Any double is accepted as the factor, zero and negative values included; knz returns it
    /// exactly as stored.
    /// </summary>
    internal static unsafe void knw(OdGiMaterialColor* self, double factor)
    {
        *(double*)((byte*)self + 8) = factor;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OdCmEntityColor* knx(OdGiMaterialColor* self)
    {
        // Returns the address of the embedded color, not a copy of it, so writes through the
        // result change this material color directly.
        return (OdCmEntityColor*)((byte*)self + 16);
    }

    internal static unsafe OdGiMaterialColor.Method kny(OdGiMaterialColor* self)
    {
        // Reads back the int that knv writes and that knu sets to 0.
        return (OdGiMaterialColor.Method)(*(int*)self);
    }

    internal static unsafe double knz(OdGiMaterialColor* self)
    {
        // Reads the same double that knw writes; right after knu it is 1.0.
        return *(double*)((byte*)self + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OdCmEntityColor* adnd(OdGiMaterialColor* self)
    {
        // Returns the same address as knx, offset 16, so both accessors reach the same embedded
        // color.
        return (OdCmEntityColor*)((byte*)self + 16);
    }

    /// <summary>
    /// Material map layout: source int at 0, blend double at 8, a full mapper at 16, and an int at
    /// 160 that is zeroed here. The result has source 1 and blend 1.0.
    /// </summary>
    internal static unsafe OdGiMaterialMap* kob(OdGiMaterialMap* self)
    {
        *(int*)self = 1;
        *(double*)((byte*)self + 8) = 1.0;
        // The embedded mapper is filled the same way knr fills a standalone one, with four ints of
        // 1 and then zid on its matrix, so kog treats the two as equal.
        OdGiMapper* mapper = (OdGiMapper*)((byte*)self + 16);
        *(int*)mapper = 1;
        *(int*)((byte*)mapper + 4) = 1;
        *(int*)((byte*)mapper + 8) = 1;
        *(int*)((byte*)mapper + 12) = 1;
        // The matrix sits 16 bytes into the mapper, which is 32 bytes into the map.
        zid((OdGeMatrix3d*)((byte*)mapper + 16));
        *(int*)((byte*)self + 160) = 0;
        // The int at offset 160 is written only after the mapper fields, and it lies beyond the
        // mapper's matrix.
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OdGiMapper* koc(OdGiMaterialMap* self)
    {
        // Returns the address of the embedded mapper, so the mapper setters koh through kok can
        // change a map's mapper in place through it.
        return (OdGiMapper*)((byte*)self + 16);
    }

    internal static unsafe OdGiMaterialMap.Source kod(OdGiMaterialMap* self)
    {
        // Reads the source int, which kob sets to 1.
        return (OdGiMaterialMap.Source)(*(int*)self);
    }

    internal static unsafe double koe(OdGiMaterialMap* self)
    {
        // Reads the blend double at offset 8, which kob sets to 1.0.
        return *(double*)((byte*)self + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kog(OdGiMapper* self, OdGiMapper* mapper)
    {
        // Equal only if all four ints match and zie then reports the matrices equal; the int
        // checks run first and the first mismatch ends the test before zie is called.
        return *(int*)self == *(int*)mapper
            && *(int*)((byte*)self + 4) == *(int*)((byte*)mapper + 4)
            && *(int*)((byte*)self + 8) == *(int*)((byte*)mapper + 8)
            && *(int*)((byte*)self + 12) == *(int*)((byte*)mapper + 12)
            && zie((OdGeMatrix3d*)((byte*)self + 16), (OdGeMatrix3d*)((byte*)mapper + 16));
    }

    /// <summary>
    /// Writes the projection int at offset 0, which kol reads and which kog compares first.
    /// </summary>
    internal static unsafe void koh(OdGiMapper* self, OdGiMapper.Projection projection)
    {
        *(int*)self = (int)projection;
    }

    /// <summary>
    /// Writes the first tiling int at offset 4; koj writes the second tiling at offset 8, so the
    /// two setters must not be swapped.
    /// </summary>
    internal static unsafe void koi(OdGiMapper* self, OdGiMapper.Tiling tiling)
    {
        *(int*)((byte*)self + 4) = (int)tiling;
    }

    /// <summary>
    /// Second tiling value, offset 8, read back by kon.
    /// </summary>
    internal static unsafe void koj(OdGiMapper* self, OdGiMapper.Tiling tiling)
    {
        *(int*)((byte*)self + 8) = (int)tiling;
    }

    /// <summary>
    /// Auto-transform int at offset 12, the last of the four ints before the matrix.
    /// </summary>
    internal static unsafe void kok(OdGiMapper* self, OdGiMapper.AutoTransform autoTransform)
    {
        *(int*)((byte*)self + 12) = (int)autoTransform;
    }

    internal static unsafe OdGiMapper.Projection kol(OdGiMapper* self)
    {
        // Reads back the int that koh writes.
        return (OdGiMapper.Projection)(*(int*)self);
    }

    internal static unsafe OdGiMapper.Tiling kom(OdGiMapper* self)
    {
        // Reads the offset 4 int that koi writes.
        return (OdGiMapper.Tiling)(*(int*)((byte*)self + 4));
    }

    internal static unsafe OdGiMapper.Tiling kon(OdGiMapper* self)
    {
        // Reads the offset 8 int that koj writes.
        return (OdGiMapper.Tiling)(*(int*)((byte*)self + 8));
    }

    internal static unsafe OdGiMapper.AutoTransform koo(OdGiMapper* self)
    {
        // Reads the offset 12 int that kok writes.
        return (OdGiMapper.AutoTransform)(*(int*)((byte*)self + 12));
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OdGeMatrix3d* kop(OdGiMapper* self)
    {
        // Returns the matrix's address, not a copy, so changes made through it show up in later
        // kog comparisons.
        return (OdGeMatrix3d*)((byte*)self + 16);
    }

    internal static unsafe void kos(void* p)
    {
        // Passes the pointer to odrxFree with no null test, unlike the delete and kvq overloads
        // further down.
        odrxFree(p);
    }

    internal static unsafe double kot(OdGeInterval* self)
    {
        // Interval layout as read here: doubles at offsets 0, 8 and 16, and two flag bytes at 24
        // and 25. This getter returns the double at 16.
        return *(double*)((byte*)self + 16);
    }

    internal static unsafe double kou(OdGeInterval* self)
    {
        // Returns the double at offset 8, which is the left-hand term of the kov subtraction.
        return *(double*)((byte*)self + 8);
    }

    internal static unsafe double kov(OdGeInterval* self)
    {
        // Both flag bytes must be nonzero; this is the same test that kox makes.
        bool bounded = *((byte*)self + 24) != 0 && *((byte*)self + 25) != 0;
        if (bounded)
        {
            // Offset 8 minus offset 16, with no check of the sign: for example, 5.0 and 2.0 give
            // 3.0, while 2.0 and 5.0 give -3.0.
            return *(double*)((byte*)self + 8) - *(double*)((byte*)self + 16);
        }
        // When either flag byte is zero, -1.0 comes back in place of a length.
        return -1.0;
    }

    internal static unsafe double kow(OdGeInterval* self)
    {
        // Returns the double at offset 0, which none of the other interval helpers here use.
        return *(double*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kox(OdGeInterval* self)
    {
        // True only when both flag bytes 24 and 25 are nonzero; kpa returns the exact opposite.
        return *((byte*)self + 24) != 0 && *((byte*)self + 25) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool koy(OdGeInterval* self)
    {
        // Tests only the flag byte at offset 24.
        return *((byte*)self + 24) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool koz(OdGeInterval* self)
    {
        // Tests only the flag byte at offset 25.
        return *((byte*)self + 25) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpa(OdGeInterval* self)
    {
        // True when at least one of the two flag bytes is zero. It always disagrees with kox and
        // is the case in which kov returns -1.0.
        return !(*((byte*)self + 24) != 0 && *((byte*)self + 25) != 0);
    }

    /// <summary>
    /// The first three doubles are set to 1e+20 and the last three to -1e+20, so every first-half
    /// value is greater than the matching second-half value and the box begins inverted.
    /// </summary>
    internal static unsafe OdGeExtents3d* kpb(OdGeExtents3d* self)
    {
        *(double*)self = 1e+20;
        *(double*)((byte*)self + 8) = 1e+20;
        *(double*)((byte*)self + 16) = 1e+20;
        *(double*)((byte*)self + 24) = -1e+20;
        *(double*)((byte*)self + 32) = -1e+20;
        *(double*)((byte*)self + 40) = -1e+20;
        // Returns the same pointer so the call can be chained after an allocation.
        return self;
    }

    /// <summary>
    /// Grip data keeps its flags in one int at offset 60, one bit per getter and setter pair: bit 0
    /// here, then bits 1 to 8 for kpg through kpv. This getter reads bit 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpe(OdDbGripData* self)
    {
        return (*(int*)((byte*)self + 60) & 1) != 0;
    }

    internal static unsafe void kpf(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool skip)
    {
        // True sets bit 0 with OR and false clears it with AND NOT, so the other bits in the int
        // keep their values.
        if (skip)
            *(int*)((byte*)self + 60) |= 1;
        else
            *(int*)((byte*)self + 60) &= ~1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpg(OdDbGripData* self)
    {
        // Shifts right by 1 and masks, so it reads bit 1, the value 2 that kph sets.
        return ((*(int*)((byte*)self + 60) >> 1) & 1) != 0;
    }

    internal static unsafe void kph(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool disable)
    {
        // The mask 2 is bit 1; only that bit changes.
        if (disable)
            *(int*)((byte*)self + 60) |= 2;
        else
            *(int*)((byte*)self + 60) &= ~2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpi(OdDbGripData* self)
    {
        // Reads bit 2, mask 4.
        return ((*(int*)((byte*)self + 60) >> 2) & 1) != 0;
    }

    internal static unsafe void kpj(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool disable)
    {
        // Mask 4 changes only bit 2.
        if (disable)
            *(int*)((byte*)self + 60) |= 4;
        else
            *(int*)((byte*)self + 60) &= ~4;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpk(OdDbGripData* self)
    {
        // Reads bit 3, mask 8.
        return ((*(int*)((byte*)self + 60) >> 3) & 1) != 0;
    }

    internal static unsafe void kpl(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool atDragPoint)
    {
        // Mask 8 changes only bit 3.
        if (atDragPoint)
            *(int*)((byte*)self + 60) |= 8;
        else
            *(int*)((byte*)self + 60) &= ~8;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpm(OdDbGripData* self)
    {
        // Reads bit 4 alone, mask 16.
        return ((*(int*)((byte*)self + 60) >> 4) & 1) != 0;
    }

    internal static unsafe void kpn(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool trigger)
    {
        // 17 is 16 plus 1, so bits 4 and 0 are set or cleared together; afterwards kpm and kpe
        // both report the new value.
        if (trigger)
            *(int*)((byte*)self + 60) |= 17;
        else
            *(int*)((byte*)self + 60) &= ~17;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpo(OdDbGripData* self)
    {
        // Reads bit 5, mask 32.
        return ((*(int*)((byte*)self + 60) >> 5) & 1) != 0;
    }

    internal static unsafe void kpp(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        // Mask 32 changes only bit 5.
        if (on)
            *(int*)((byte*)self + 60) |= 32;
        else
            *(int*)((byte*)self + 60) &= ~32;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpq(OdDbGripData* self)
    {
        // Reads bit 6, mask 64.
        return ((*(int*)((byte*)self + 60) >> 6) & 1) != 0;
    }

    internal static unsafe void kpr(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        // Mask 64 changes only bit 6.
        if (on)
            *(int*)((byte*)self + 60) |= 64;
        else
            *(int*)((byte*)self + 60) &= ~64;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kps(OdDbGripData* self)
    {
        // Reads bit 7, mask 128.
        return ((*(int*)((byte*)self + 60) >> 7) & 1) != 0;
    }

    internal static unsafe void kpt(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        // Mask 128 changes only bit 7.
        if (on)
            *(int*)((byte*)self + 60) |= 128;
        else
            *(int*)((byte*)self + 60) &= ~128;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kpu(OdDbGripData* self)
    {
        // Reads bit 8, mask 256. This is the highest bit these helpers touch.
        return ((*(int*)((byte*)self + 60) >> 8) & 1) != 0;
    }

    internal static unsafe void kpv(OdDbGripData* self, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        // Mask 256 changes only bit 8.
        if (on)
            *(int*)((byte*)self + 60) |= 256;
        else
            *(int*)((byte*)self + 60) &= ~256;
    }

    internal static unsafe void kpx(void* p)
    {
        // Same behavior as kos: it frees with no null test.
        odrxFree(p);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kqc(OdDbIdPair* self)
    {
        // The three id-pair flags are single bytes at offsets 8, 9 and 10; this one reads offset
        // 8.
        return *((byte*)self + 8) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kqd(OdDbIdPair* self)
    {
        // Reads the byte at offset 10, not 9; kqe reads offset 9.
        return *((byte*)self + 10) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kqe(OdDbIdPair* self)
    {
        // Reads the byte at offset 9.
        return *((byte*)self + 9) != 0;
    }

    internal static unsafe void* kqi(yh* self, uint flags)
    {
        // The pointer stored at offset 0 is moved back 16 bytes and passed to mhs; lrq uses the
        // same 16-byte offset to reach a counter.
        mhs((void*)((byte*)*(void**)self - 16));
        // Bit 0 of flags decides whether the storage at self is released as well. With flags 0,
        // only mhs runs and the object's memory stays allocated.
        if ((flags & 1u) != 0u)
        {
            odrxFree(self);
        }
        // The original pointer is returned even after odrxFree, so when bit 0 was set the caller
        // must not dereference it.
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kql(OdDbGraphNode* self, byte flags)
    {
        // True only when every bit in flags is also set in byte 8. For example, byte 0x13 with
        // flags 0x03 gives true, flags 0x0C gives false, and flags 0 always gives true.
        return (byte)(*((byte*)self + 8) & flags) == flags;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kqo(OdDbXrefGraphNode* self)
    {
        // True when bit 4 of byte 8 is clear, the opposite of a set-bit test.
        return ((*((byte*)self + 8) >> 4) & 1) == 0;
    }

    internal static unsafe OdDb.XrefStatus kqp(OdDbXrefGraphNode* self)
    {
        // Status is read as an int at offset 40 and cast without any range check.
        return (OdDb.XrefStatus)(*(int*)((byte*)self + 40));
    }

    internal static unsafe void ksi(std.afn* self)
    {
        // The same pointer is passed twice, once as each of the two types that mti takes.
        mti((std.ayu*)self, (std.ayx*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kta(OdGiShadowParameters* self, ushort nSamples)
    {
        *(ushort*)((byte*)self + 10) = nSamples;
        // The count is stored as given, zero included, and true is returned without any condition.
        return true;
    }

    internal static unsafe ushort ktb(OdGiShadowParameters* self)
    {
        // Reads the 16-bit count at offset 10 that kta writes.
        return *(ushort*)((byte*)self + 10);
    }

    /// <summary>
    /// Visibility is a single byte at offset 2.
    /// </summary>
    internal static unsafe void ktc(OdGiShadowParameters* self, [MarshalAs(UnmanagedType.U1)] bool bVisibility)
    {
        *(bool*)((byte*)self + 2) = bVisibility;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ktd(OdGiShadowParameters* self)
    {
        // Any nonzero byte reads back as true.
        return *((byte*)self + 2) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kte(OdGiShadowParameters* self, double dLength)
    {
        *(double*)((byte*)self + 16) = dLength;
        // Length is stored at offset 16 with no range check, so zero or negative values are kept,
        // and true is always returned.
        return true;
    }

    internal static unsafe double ktf(OdGiShadowParameters* self)
    {
        // Returns the length that kte wrote.
        return *(double*)((byte*)self + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ktg(OdGiShadowParameters* self, double dWidth)
    {
        *(double*)((byte*)self + 24) = dWidth;
        // Width goes to offset 24, directly after the length; true is always returned.
        return true;
    }

    internal static unsafe double kth(OdGiShadowParameters* self)
    {
        // Returns the width that ktg wrote.
        return *(double*)((byte*)self + 24);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kti(OdGiShadowParameters* self, double dRadius)
    {
        *(double*)((byte*)self + 32) = dRadius;
        // Radius goes to offset 32, the last of the three doubles; true is always returned.
        return true;
    }

    internal static unsafe double ktj(OdGiShadowParameters* self)
    {
        // Returns the radius that kti wrote.
        return *(double*)((byte*)self + 32);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OdEdOtherInput* kuz(OdEdOtherInput* self, OdEdOtherInput* source)
    {
        // Copies through the OdError base with xqh and returns self, which lets assignments be
        // chained; kva and kvb do the same for their types.
        xqh((OdError*)self, (OdError*)source);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OdEdCancel* kva(OdEdCancel* self, OdEdCancel* source)
    {
        // Same copy path as kuz, for a cancel object.
        xqh((OdError*)self, (OdError*)source);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OdEdException* kvb(OdEdException* self, OdEdException* source)
    {
        // Same copy path as kuz, for an exception object.
        xqh((OdError*)self, (OdError*)source);
        return self;
    }

    internal static unsafe void kvc(OdEdCancel* self)
    {
        // The cancel object is handed to xsj as its OdError base.
        xsj((OdError*)self);
    }

    internal static unsafe void kvd(OdEdException* self)
    {
        // Same xsj call as kvc, for an exception object.
        xsj((OdError*)self);
    }

    internal static unsafe void delete(void* p)
    {
        // A null pointer is skipped, so deleting null does nothing; every delete and kvq overload
        // below follows this rule.
        if (p != null)
        {
            odrxFree(p);
        }
    }

    internal static unsafe void kvq(void* p)
    {
        // Same null-guarded release as delete.
        if (p != null)
        {
            odrxFree(p);
        }
    }

    internal static unsafe void* @new(uint size, std.nothrow_t* __unnamed001)
    {
        // The nothrow tag is ignored, and failure behavior is whatever the one-argument @new does.
        return @new(size);
    }

    internal static unsafe void* kvp(uint count, std.nothrow_t* __unnamed001)
    {
        // Forwards to the one-argument kvp and ignores the tag.
        return kvp(count);
    }

    internal static unsafe void kvq(void* ptr, std.nothrow_t* __unnamed001)
    {
        // The tag is ignored; this release is identical to the one-argument kvq.
        if (ptr != null)
        {
            odrxFree(ptr);
        }
    }

    internal static unsafe void delete(void* ptr, std.nothrow_t* __unnamed001)
    {
        // The tag is ignored; this release is identical to the one-argument delete.
        if (ptr != null)
        {
            odrxFree(ptr);
        }
    }

    internal static unsafe void delete(void* p, uint __unnamed001)
    {
        // The size argument is not used, and only the pointer goes to odrxFree.
        if (p != null)
        {
            odrxFree(p);
        }
    }

    internal static unsafe void kvq(void* p, uint __unnamed001)
    {
        // The size is ignored here as well.
        if (p != null)
        {
            odrxFree(p);
        }
    }

    internal static unsafe void delete(void* ptr, uint s, std.nothrow_t* __unnamed002)
    {
        // Both the size and the tag are ignored.
        if (ptr != null)
        {
            odrxFree(ptr);
        }
    }

    internal static unsafe void kvq(void* ptr, uint s, std.nothrow_t* __unnamed002)
    {
        // Both the size and the tag are ignored.
        if (ptr != null)
        {
            odrxFree(ptr);
        }
    }

    internal static unsafe OdRxModule* odrxCreateModuleObject(HINSTANCE__** hModule)
    {
        // The module object is created only once: the first call builds it from the caller's
        // handle, and later calls return the cached eln without reading or clearing hModule.
        if (eln == null)
        {
            // The caller's handle is set to null only when creation happens here, so after the
            // first call the handle it passed is no longer valid.
            eln = (OdRxModule*)lqr(*hModule);
            *hModule = null;
        }
        // Returns whatever eln holds, either newly created or cached.
        return eln;
    }

    /// <summary>
    /// Fixed values are written through all four out pointers, whatever they held before, and none
    /// of the pointers is checked for null.
    /// </summary>
    internal static unsafe void odrxGetAPIVersion(int* nMajorVersion, int* nMinorVersion, int* nMajorBuildVersion, int* nMinorBuildVersion)
    {
        *nMajorVersion = 23;
        *nMinorVersion = 12;
        *nMajorBuildVersion = 0;
        *nMinorBuildVersion = 0;
    }

    internal static unsafe void deleteModuleObject()
    {
        // Only the cached pointer is cleared, so the next odrxCreateModuleObject call runs lqr
        // again.
        eln = null;
    }

    internal static unsafe OdRxClass* kvr()
    {
        // Returns the shared evd class pointer; kvs returns the same value.
        return evd;
    }

    internal static unsafe OdRxClass* kvs(ManagedFactoryBase* self)
    {
        // The factory argument is not used.
        return evd;
    }

    internal static unsafe OdRxObject* kvt(ManagedFactoryBase* self, OdRxClass* protocolClass)
    {
        // Forwards the factory and the protocol class to mtf unchanged.
        return mtf(self, protocolClass);
    }

    internal static unsafe void kvy(OdMgModule* self)
    {
        // Base-module setup through kna runs first, then srd, vbf, vaz, vbl and kvv run in this
        // fixed order.
        kna((ManagedModuleBase*)self);
        srd();
        vbf();
        vaz();
        vbl();
        kvv();
    }

    internal static unsafe void* lqs(anm* self)
    {
        // Returns the pointer stored at offset 32, which sits right after the counter at offset
        // 28.
        return *(void**)((byte*)self + 32);
    }

    internal static unsafe int lqt(anm* self)
    {
        // The counter at offset 28 is shared by lqt, lqu and lqv; they differ only in calling xre,
        // xrg or xrf.
        return xre((OdRefCounter*)((byte*)self + 28));
    }

    internal static unsafe void lqu(anm* self)
    {
        // Calls xrg on the counter at offset 28.
        xrg((OdRefCounter*)((byte*)self + 28));
    }

    internal static unsafe void lqv(anm* self)
    {
        // Calls xrf on the counter at offset 28.
        xrf((OdRefCounter*)((byte*)self + 28));
    }

    internal static unsafe int lqw(anz* self)
    {
        // For this type the counter is at offset 176.
        return xre((OdRefCounter*)((byte*)self + 176));
    }

    internal static unsafe void lqy(anz* self)
    {
        // Calls xrf on the counter at offset 176.
        xrf((OdRefCounter*)((byte*)self + 176));
    }

    internal static unsafe OdGiMaterialMapNet* lqz(aoa* self)
    {
        // The holder keeps its object pointer at offset 0 and returns it without any count change.
        return *(OdGiMaterialMapNet**)self;
    }

    internal static unsafe int lrb(aob* self)
    {
        // For this type the counter is at offset 4.
        return xre((OdRefCounter*)((byte*)self + 4));
    }

    internal static unsafe void lrd(aob* self)
    {
        // Calls xrf on the counter at offset 4.
        xrf((OdRefCounter*)((byte*)self + 4));
    }

    internal static unsafe int lre(aoc* self)
    {
        // For this type the counter is at offset 32.
        return xre((OdRefCounter*)((byte*)self + 32));
    }

    internal static unsafe void lrg(aoc* self)
    {
        // Calls xrf on the counter at offset 32.
        xrf((OdRefCounter*)((byte*)self + 32));
    }

    internal static unsafe OdGiMaterialColorNet* lrh(aod* self)
    {
        // Reads the pointer at offset 0; lri returns the same value.
        return *(OdGiMaterialColorNet**)self;
    }

    internal static unsafe OdGiMaterialColorNet* lri(aod* self)
    {
        // Identical to lrh.
        return *(OdGiMaterialColorNet**)self;
    }

    internal static unsafe OdDbPlaceHolder* lrk(agn* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPlaceHolder**)self;
    }

    /// <summary>
    /// Holder initializer pattern used from here on: clear the slot at offset 0, then pass the raw
    /// object taken from pObject to an attach helper (mim here).
    /// </summary>
    internal static unsafe agn* lrm(agn* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // mim runs only after the slot is nulled, so it finds an empty holder rather than leftover
        // memory.
        mim(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbTrace* lrn(agm* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbTrace**)self;
    }

    internal static unsafe agm* lrp(agm* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Same nulling-then-attach order as lrm, using mip.
        mip(self, *(OdRxObject**)pObject);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe abo* lrq(abo* self, abo* source)
    {
        // The data pointer is copied first and its counter updated afterward; the counter lives 16
        // bytes before the data, the same header offset that kqi uses.
        void* data = *(void**)source;
        *(void**)self = data;
        xrf((OdRefCounter*)((byte*)data - 16));
        return self;
    }

    internal static unsafe aem* lrr(aen* self)
    {
        // Returns the address of the slot at offset 8, while lrs returns the pointer stored in
        // that slot.
        return (aem*)((byte*)self + 8);
    }

    internal static unsafe OdDbGripData* lrs(aen* self)
    {
        // Dereferences the offset 8 slot that lrr exposes.
        return *(OdDbGripData**)((byte*)self + 8);
    }

    internal static unsafe OdGiEdgeStyle* lrt(agl* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdGiEdgeStyle**)self;
    }

    internal static unsafe agl* lrv(agl* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through miu.
        miu(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbPdfReference* lrw(agk* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPdfReference**)self;
    }

    internal static unsafe agk* lry(agk* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through miw.
        miw(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbPdfDefinition* lrz(agj* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPdfDefinition**)self;
    }

    internal static unsafe agj* lsb(agj* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through miy.
        miy(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbTableContent* lsc(agi* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbTableContent**)self;
    }

    internal static unsafe agi* lse(agi* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mja.
        mja(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbBlockEnd* lsf(agh* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbBlockEnd**)self;
    }

    internal static unsafe agh* lsh(agh* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mjc.
        mjc(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbBlockBegin* lsi(agg* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbBlockBegin**)self;
    }

    internal static unsafe agg* lsk(agg* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mje.
        mje(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbOle2Frame* lsl(agf* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbOle2Frame**)self;
    }

    internal static unsafe agf* lsn(agf* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mjg.
        mjg(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbFaceRecord* lso(age* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbFaceRecord**)self;
    }

    internal static unsafe age* lsq(age* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mji.
        mji(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbPolyFaceMeshVertex* lsr(agd* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPolyFaceMeshVertex**)self;
    }

    internal static unsafe agd* lst(agd* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mjk.
        mjk(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbPolyFaceMesh* lsu(agc* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPolyFaceMesh**)self;
    }

    internal static unsafe agc* lsw(agc* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mjm.
        mjm(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdFdFieldEngine* lta(aui* self)
    {
        // Read-only access to the pointer at offset 0; no attach initializer for this holder
        // appears here.
        return *(OdFdFieldEngine**)self;
    }

    internal static unsafe OdDbPolygonMesh* ltc(aga* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPolygonMesh**)self;
    }

    internal static unsafe aga* lte(aga* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mjv.
        mjv(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbPolygonMeshVertex* ltf(afz* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPolygonMeshVertex**)self;
    }

    internal static unsafe afz* lth(afz* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mjx.
        mjx(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDb3dPolylineVertex* lti(afy* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDb3dPolylineVertex**)self;
    }

    internal static unsafe afy* ltk(afy* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mjz.
        mjz(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDb3dPolyline* ltl(afx* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDb3dPolyline**)self;
    }

    internal static unsafe afx* ltn(afx* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mkb.
        mkb(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbSolid* lto(afw* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbSolid**)self;
    }

    internal static unsafe afw* ltq(afw* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mkd.
        mkd(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbShape* lts(afv* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbShape**)self;
    }

    internal static unsafe afv* ltu(afv* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mkf.
        mkf(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe aec* ltv(aed* self)
    {
        // Same pair pattern as lrr and lrs: one helper gives the address of the slot at offset 8,
        // the other reads the pointer in it.
        return (aec*)((byte*)self + 8);
    }

    internal static unsafe OdGeNurbCurve2d* ltw(aed* self)
    {
        // Dereferences the offset 8 slot.
        return *(OdGeNurbCurve2d**)((byte*)self + 8);
    }

    internal static unsafe aea* ltx(aeb* self)
    {
        // Address of the offset 8 slot.
        return (aea*)((byte*)self + 8);
    }

    internal static unsafe OdGeSplineEnt2d* lty(aeb* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeSplineEnt2d**)((byte*)self + 8);
    }

    internal static unsafe ady* ltz(adz* self)
    {
        // Address of the offset 8 slot.
        return (ady*)((byte*)self + 8);
    }

    internal static unsafe OdGeNurbCurve3d* lua(adz* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeNurbCurve3d**)((byte*)self + 8);
    }

    internal static unsafe adw* lub(adx* self)
    {
        // Address of the offset 8 slot.
        return (adw*)((byte*)self + 8);
    }

    internal static unsafe OdGeSplineEnt3d* luc(adx* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeSplineEnt3d**)((byte*)self + 8);
    }

    internal static unsafe adu* lud(adv* self)
    {
        // Address of the offset 8 slot.
        return (adu*)((byte*)self + 8);
    }

    internal static unsafe OdGeNurbSurface* lue(adv* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeNurbSurface**)((byte*)self + 8);
    }

    internal static unsafe OdDbPlaneSurface* luf(afu* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPlaneSurface**)self;
    }

    internal static unsafe afu* luh(afu* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mkm.
        mkm(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbRevolvedSurface* lui(aft* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbRevolvedSurface**)self;
    }

    internal static unsafe aft* luk(aft* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mko.
        mko(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDbExtrudedSurface* lul(afs* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbExtrudedSurface**)self;
    }

    internal static unsafe afs* lun(afs* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mkq.
        mkq(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe ads* luo(adt* self)
    {
        // Address of the offset 8 slot, paired with lup, which reads it.
        return (ads*)((byte*)self + 8);
    }

    internal static unsafe OdGeLineSeg2d* lup(adt* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeLineSeg2d**)((byte*)self + 8);
    }

    internal static unsafe adq* lur(adr* self)
    {
        // Address of the offset 8 slot.
        return (adq*)((byte*)self + 8);
    }

    internal static unsafe OdGeCircArc3d* lus(adr* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeCircArc3d**)((byte*)self + 8);
    }

    internal static unsafe ado* luu(adp* self)
    {
        // Address of the offset 8 slot.
        return (ado*)((byte*)self + 8);
    }

    internal static unsafe OdGeCircArc2d* luv(adp* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeCircArc2d**)((byte*)self + 8);
    }

    internal static unsafe adm* lux(adn* self)
    {
        // Address of the offset 8 slot.
        return (adm*)((byte*)self + 8);
    }

    internal static unsafe OdGeLine2d* luy(adn* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeLine2d**)((byte*)self + 8);
    }

    internal static unsafe adk* luz(adl* self)
    {
        // Address of the offset 8 slot.
        return (adk*)((byte*)self + 8);
    }

    internal static unsafe OdGeLinearEnt2d* lva(adl* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeLinearEnt2d**)((byte*)self + 8);
    }

    internal static unsafe adi* lvb(adj* self)
    {
        // Address of the offset 8 slot.
        return (adi*)((byte*)self + 8);
    }

    internal static unsafe OdGeCurve2d* lvc(adj* self)
    {
        // Pointer stored in the offset 8 slot.
        return *(OdGeCurve2d**)((byte*)self + 8);
    }

    internal static unsafe OdDbPolyline* lvd(afr* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDbPolyline**)self;
    }

    internal static unsafe afr* lvf(afr* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mle.
        mle(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDb2dPolyline* lvg(afq* self)
    {
        // Returns the raw pointer held at offset 0.
        return *(OdDb2dPolyline**)self;
    }

    internal static unsafe afq* lvi(afq* self, OdRxObjectPtr* pObject)
    {
        *(void**)self = null;
        // Null first, then attach through mlg.
        mlg(self, *(OdRxObject**)pObject);
        return self;
    }

    internal static unsafe OdDb2dVertex* lvj(afp* self)
    {
        // Read-only access to the pointer at offset 0, with no count change.
        return *(OdDb2dVertex**)self;
    }
}
