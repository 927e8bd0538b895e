/*
 * Bridges native Teigha graphics-interface objects and their managed counterparts by reading and
 * writing raw fields at fixed byte offsets. Managed objects such as Context, Drawable,
 * DrawableOverrule, DrawableTraits and LightTraits are held through GCHandle slots. Each slot has
 * a matching allocate (null target), set-target, get-target and free helper, and a slot must be
 * allocated before its target is set or read. The native drawable and overrule callbacks look up
 * the managed object from its slot and forward world-draw, viewport-draw, attribute and regen-flag
 * requests to it. The rest are small accessors: smart-pointer slots, reference-counter offsets, a
 * BGRA32 image header, light attenuation defaults and a 4-byte LineType array buffer.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Teigha;
using Teigha.Colors;
using Teigha.Core;
using Teigha.Core.Carriers;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.GraphSys;
using Teigha.Hatches;
using Teigha.Runtime;

internal unsafe partial class Module1
{
    /// <summary>
    /// Turns the first 4 bytes of the object into a GCHandle slot whose target is a null Context.
    /// nhj sets the target later, nhi reads it and nid frees it, so this must run before any of
    /// them.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe global::bir* ngt(global::bir* a)
    {
        // The slot is written as a 4-byte int, so the handle's IntPtr value is narrowed to int
        // before it is stored.
        int* ptr = (int*)a;
        IntPtr value = (IntPtr)GCHandle.Alloc((object)(Context)null);
        *ptr = (int)value;
        return a;
    }

    /// <summary>
    /// Placement-new overload: no memory is allocated, and the caller's storage address is returned
    /// unchanged so construction happens in place. The sibling overloads below differ only in the
    /// tag type that selects them.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::bu.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::kw.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Placement delete matching the placement new: the storage was never allocated here, so there
    /// is nothing to release.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, global::kw.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Reads the first word of the holder as the OdResBuf pointer it carries. It does not touch a
    /// reference count.
    /// </summary>
    internal static unsafe global::OdResBuf* admr(global::vv* a)
    {
        return (global::OdResBuf*)(*(int*)a);
    }

    internal static unsafe global::OdStreamBuf* ngz(global::vw* a)
    {
        return (global::OdStreamBuf*)(*(int*)a);
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::sh.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, global::sh.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Finds the managed Context through the GCHandle slot 4 bytes into the native context, then
    /// returns the native implementation pointer of that Context's Database. It fails if the slot's
    /// target is still the null set by nie.
    /// </summary>
    internal static unsafe global::OdRxObject* nha(global::Teigha.GraphicsInterface.OdMgContext* a)
    {
        return (global::OdRxObject*)nhi((global::biv*)((byte*)(void*)a + 4)).Database.GetImpObj().ToPointer();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nhc(global::Teigha.GraphicsInterface.OdMgContext* a)
    {
        // Answers through the managed Context held in the slot at offset 4, so native callers see
        // the managed IsPlotGeneration value.
        return nhi((global::biv*)((byte*)(void*)a + 4)).IsPlotGeneration;
    }

    internal static unsafe global::Teigha.GraphicsInterface.OdMgContext* nhd(global::bit* a)
    {
        return (global::Teigha.GraphicsInterface.OdMgContext*)(*(int*)a);
    }

    /// <summary>
    /// The reference counter of this object lives 8 bytes in. The result is whatever xre reports
    /// for it, and nhh passes the same counter to xrf.
    /// </summary>
    internal static unsafe int nhf(global::biu* a)
    {
        return xre((global::OdRefCounter*)((byte*)(void*)a + 8));
    }

    internal static unsafe void nhh(global::biu* a)
    {
        xrf((global::OdRefCounter*)((byte*)(void*)a + 8));
    }

    [SecuritySafeCritical]
    internal static unsafe global::Teigha.GraphicsInterface.Context nhi(global::biv* a)
    {
        // The slot stores the GCHandle as a 4-byte int. It is widened back to an IntPtr and
        // converted to a GCHandle to reach the managed target.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        // The cast throws InvalidCastException if the handle's target is not a Context. A slot
        // that still holds the null from nie yields null.
        return (global::Teigha.GraphicsInterface.Context)gCHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe global::biv* nhj(global::biv* a, global::Teigha.GraphicsInterface.Context t)
    {
        // Replaces the target of the existing handle in place, so the slot keeps the same handle
        // value and no new handle is allocated.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return a;
    }

    /// <summary>
    /// Clears the slot first so that nho receives an empty holder. It then passes the raw pointer
    /// word read from the source holder.
    /// </summary>
    internal static unsafe global::vz* nhl(global::vz* a, global::OdBaseObjectPtr* pObject)
    {
        *(int*)a = 0;
        nho(a, (int)(*(int*)pObject));
        return a;
    }

    /// <summary>
    /// Stores the native pointer as given, with no call made on it. The OdRxObjMod argument only
    /// selects this overload.
    /// </summary>
    internal static unsafe global::bit* nhq(global::bit* a, global::Teigha.GraphicsInterface.OdMgContext* pObject, global::OdRxObjMod __unnamed001)
    {
        *(int*)a = (int)pObject;
        return a;
    }

    internal static unsafe void nhr(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void nia(global::OdGiContext* a)
    {
        xri((global::OdRxObject*)a);
    }

    internal static unsafe void nic(void* p)
    {
        odrxFree(p);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void nid(global::biv* a)
    {
        // Frees the handle so the managed Context can be collected, then writes 0 to the slot.
        // After this the slot must be set up again with nie before nhi or nhj can use it.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe global::biv* nie(global::biv* a)
    {
        // Same steps as ngt: allocates a handle with a null Context target and writes it into the
        // slot's first 4 bytes.
        int* ptr = (int*)a;
        IntPtr value = (IntPtr)GCHandle.Alloc((object)(Context)null);
        *ptr = (int)value;
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::la.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, global::la.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Returns the OdGiContextForDbDatabase pointer kept in the first word of the holder.
    /// </summary>
    internal static unsafe global::OdGiContextForDbDatabase* nig(global::anq* a)
    {
        return (global::OdGiContextForDbDatabase*)(*(int*)a);
    }

    /// <summary>
    /// Clears the holder, then hands the source's raw pointer word to nik, following the same
    /// pattern as nhl.
    /// </summary>
    internal static unsafe global::anq* nii(global::anq* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        nik(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::nw.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe global::OdGiDisplayStyle* nim(global::apw* a)
    {
        return (global::OdGiDisplayStyle*)(*(int*)a);
    }

    /// <summary>
    /// Clears the display-style holder before niq takes over the pointer read from the source
    /// holder.
    /// </summary>
    internal static unsafe global::apw* nio(global::apw* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        niq(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::am.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe global::OdGiDistantLightTraits* nis(global::aux* a)
    {
        return (global::OdGiDistantLightTraits*)(*(int*)a);
    }

    /// <summary>
    /// Clears the distant-light holder before niw receives the source pointer word.
    /// </summary>
    internal static unsafe global::aux* niu(global::aux* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        niw(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::gx.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, global::gx.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Returns DrawableType value 0 without reading the drawable.
    /// </summary>
    internal static unsafe global::OdGiDrawable.DrawableType niy(global::OdGiDrawable* a)
    {
        return (global::OdGiDrawable.DrawableType)0;
    }

    /// <summary>
    /// Reports false for every drawable passed in; the argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool niz(global::Teigha.GraphicsInterface.OdMgGiDrawable* a)
    {
        return false;
    }

    /// <summary>
    /// Returns a null OdDbStub pointer whatever drawable is passed.
    /// </summary>
    internal static unsafe global::OdDbStub* nja(global::Teigha.GraphicsInterface.OdMgGiDrawable* a)
    {
        return null;
    }

    /// <summary>
    /// Stores the graphics-system cache pointer in the field at offset 8. njc reads the same field
    /// back.
    /// </summary>
    internal static unsafe void njb(global::Teigha.GraphicsInterface.OdMgGiDrawable* a, global::OdGsCache* pGsNode)
    {
        *(int*)((byte*)(void*)a + 8) = (int)pGsNode;
    }

    internal static unsafe global::OdGsCache* njc(global::Teigha.GraphicsInterface.OdMgGiDrawable* a)
    {
        return (global::OdGsCache*)(*(int*)((byte*)(void*)a + 8));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nje(global::Teigha.GraphicsInterface.OdMgGiDrawable* a, global::OdGiWorldDraw* wd)
    {
        // Wraps the native world-draw pointer in ImpWorldDraw with false as the second argument,
        // then calls SubWorldDraw on the managed Drawable found in the slot at offset 4. The bool
        // result is marshalled to native code as a single byte.
        IntPtr intPtr = (IntPtr)(void*)wd;
        return njn((global::bja*)((byte*)(void*)a + 4)).SubWorldDraw(new global::Teigha.GraphicsInterface.ImpWorldDraw(intPtr, false));
    }

    internal static unsafe void njf(global::Teigha.GraphicsInterface.OdMgGiDrawable* a, global::OdGiViewportDraw* vd)
    {
        // Same lookup as nje, but forwards the viewport-draw pointer to SubViewportDraw and
        // returns nothing.
        IntPtr intPtr = (IntPtr)(void*)vd;
        njn((global::bja*)((byte*)(void*)a + 4)).SubViewportDraw(new global::Teigha.GraphicsInterface.ImpViewportDraw(intPtr, false));
    }

    internal static unsafe uint njg(global::Teigha.GraphicsInterface.OdMgGiDrawable* a, global::OdGiViewportDraw* vd)
    {
        IntPtr intPtr = (IntPtr)(void*)vd;
        // The managed logical-flags result is returned to native code as an unsigned 32-bit value.
        return (uint)njn((global::bja*)((byte*)(void*)a + 4)).SubViewportDrawLogicalFlags(new global::Teigha.GraphicsInterface.ImpViewportDraw(intPtr, false));
    }

    internal static unsafe uint njh(global::Teigha.GraphicsInterface.OdMgGiDrawable* a)
    {
        // The flags value is cast to int and then to uint, so its bit pattern reaches native code
        // unchanged.
        return (uint)(int)njn((global::bja*)((byte*)(void*)a + 4)).SubRegenSupportFlags();
    }

    internal static unsafe global::Teigha.GraphicsInterface.OdMgGiDrawable* nji(global::biy* a)
    {
        return (global::Teigha.GraphicsInterface.OdMgGiDrawable*)(*(int*)a);
    }

    internal static unsafe int njk(global::biz* a)
    {
        // For this object layout the reference counter sits 12 bytes in.
        return xre((global::OdRefCounter*)((byte*)(void*)a + 12));
    }

    internal static unsafe void njm(global::biz* a)
    {
        xrf((global::OdRefCounter*)((byte*)(void*)a + 12));
    }

    [SecuritySafeCritical]
    internal static unsafe global::Teigha.GraphicsInterface.Drawable njn(global::bja* a)
    {
        // Drawable-slot counterpart of nhi: the stored int is turned back into a GCHandle, and its
        // target is cast to Drawable.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (global::Teigha.GraphicsInterface.Drawable)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe global::bja* njo(global::bja* a, global::Teigha.GraphicsInterface.Drawable t)
    {
        // Sets the managed Drawable on the existing handle. The slot value itself is not
        // rewritten.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return a;
    }

    internal static unsafe global::biy* njr(global::biy* a, global::Teigha.GraphicsInterface.OdMgGiDrawable* pObject, global::OdRxObjMod __unnamed001)
    {
        *(int*)a = (int)pObject;
        return a;
    }

    internal static unsafe void njs(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void nka(global::OdGiDrawable* a)
    {
        xri((global::OdRxObject*)a);
    }

    internal static unsafe void nkb(void* p)
    {
        odrxFree(p);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void nkc(global::bja* a)
    {
        // Frees the Drawable handle and zeroes the slot, so nkd must run again before njn or njo
        // can use it.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe global::bja* nkd(global::bja* a)
    {
        // Allocates a handle with a null Drawable target. njo must set the real Drawable before
        // the drawable callbacks can use it.
        int* ptr = (int*)a;
        IntPtr value = (IntPtr)GCHandle.Alloc((object)(Drawable)null);
        *ptr = (int)value;
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::ny.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, global::ny.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Forwards attribute setting to the managed DrawableOverrule found in the slot 20 bytes into
    /// the native overrule. The subject is wrapped with RXObject.Create and cast to Drawable, and
    /// that cast throws if the wrapper is not a Drawable.
    /// </summary>
    internal static unsafe uint nke(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject, global::OdGiDrawableTraits* traits)
    {
        // With a null traits pointer there is nothing to wrap, so the overrule receives an
        // ImpDrawableTraits2 built with no native pointer.
        if (traits != null)
        {
            IntPtr intPtr = (IntPtr)(void*)traits;
            return (uint)nkt((global::bje*)((byte*)(void*)a + 20)).SetAttributes((global::Teigha.GraphicsInterface.Drawable)(object)global::Teigha.Runtime.RXObject.Create((global::OdRxObject*)pSubject), new global::Teigha.GraphicsInterface.ImpDrawableTraits(intPtr, false));
        }
        else
        {
            return (uint)nkt((global::bje*)((byte*)(void*)a + 20)).SetAttributes((global::Teigha.GraphicsInterface.Drawable)(object)global::Teigha.Runtime.RXObject.Create((global::OdRxObject*)pSubject), new global::Teigha.GraphicsInterface.ImpDrawableTraits2());
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nkf(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject, global::OdGiWorldDraw* wd)
    {
        // Wraps the subject and the world-draw pointer, then returns the overrule's WorldDraw
        // result as a one-byte bool.
        IntPtr intPtr = (IntPtr)(void*)wd;
        return nkt((global::bje*)((byte*)(void*)a + 20)).WorldDraw((global::Teigha.GraphicsInterface.Drawable)(object)global::Teigha.Runtime.RXObject.Create((global::OdRxObject*)pSubject), new global::Teigha.GraphicsInterface.ImpWorldDraw(intPtr, false));
    }

    internal static unsafe void nkg(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject, global::OdGiViewportDraw* vd)
    {
        IntPtr intPtr = (IntPtr)(void*)vd;
        // Calls ViewportDraw on the managed overrule with a new wrapper for the subject and for
        // the viewport-draw pointer.
        nkt((global::bje*)((byte*)(void*)a + 20)).ViewportDraw((global::Teigha.GraphicsInterface.Drawable)(object)global::Teigha.Runtime.RXObject.Create((global::OdRxObject*)pSubject), new global::Teigha.GraphicsInterface.ImpViewportDraw(intPtr, false));
    }

    internal static unsafe uint nkh(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject, global::OdGiViewportDraw* vd)
    {
        IntPtr intPtr = (IntPtr)(void*)vd;
        return (uint)nkt((global::bje*)((byte*)(void*)a + 20)).ViewportDrawLogicalFlags((global::Teigha.GraphicsInterface.Drawable)(object)global::Teigha.Runtime.RXObject.Create((global::OdRxObject*)pSubject), new global::Teigha.GraphicsInterface.ImpViewportDraw(intPtr, false));
    }

    internal static unsafe uint nki(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject)
    {
        // Result passes through int to uint so that flag bits keep their pattern.
        return (uint)(int)nkt((global::bje*)((byte*)(void*)a + 20)).RegenSupportFlags((global::Teigha.GraphicsInterface.Drawable)(object)global::Teigha.Runtime.RXObject.Create((global::OdRxObject*)pSubject));
    }

    internal static unsafe uint nkj(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject, global::OdGiDrawableTraits* traits)
    {
        // Calls aabg with the same subject and traits, reinterpreting this overrule pointer as
        // OdGiDrawableOverrule. Unlike nke, this path does not use the managed overrule.
        return aabg((global::OdGiDrawableOverrule*)a, pSubject, traits);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nkk(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject, global::OdGiWorldDraw* wd)
    {
        // Calls aabh with the world-draw pointer and the overrule cast to its OdGiDrawableOverrule
        // view.
        return aabh((global::OdGiDrawableOverrule*)a, pSubject, wd);
    }

    internal static unsafe void nkl(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject, global::OdGiViewportDraw* vd)
    {
        // Passes the viewport-draw call straight to aabi.
        aabi((global::OdGiDrawableOverrule*)a, pSubject, vd);
    }

    internal static unsafe uint nkm(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject, global::OdGiViewportDraw* vd)
    {
        // Returns what aabj reports for the viewport-draw logical flags.
        return aabj((global::OdGiDrawableOverrule*)a, pSubject, vd);
    }

    internal static unsafe global::Teigha.Runtime.AdvancedSupportFlags nkn(global::Teigha.GraphicsInterface.MgDrawableOverrule* a, global::OdGiDrawable* pSubject)
    {
        // The raw value from aabk goes through int and is cast to AdvancedSupportFlags.
        return (global::Teigha.Runtime.AdvancedSupportFlags)(int)aabk((global::OdGiDrawableOverrule*)a, pSubject);
    }

    internal static unsafe global::Teigha.GraphicsInterface.MgDrawableOverrule* nko(global::bjc* a)
    {
        return (global::Teigha.GraphicsInterface.MgDrawableOverrule*)(*(int*)a);
    }

    internal static unsafe int nkq(global::bjd* a)
    {
        // In this layout the reference counter is at offset 24.
        return xre((global::OdRefCounter*)((byte*)(void*)a + 24));
    }

    internal static unsafe void nks(global::bjd* a)
    {
        xrf((global::OdRefCounter*)((byte*)(void*)a + 24));
    }

    [SecuritySafeCritical]
    internal static unsafe global::Teigha.GraphicsInterface.DrawableOverrule nkt(global::bje* a)
    {
        // Reads the DrawableOverrule back from its GCHandle slot. The cast throws if the target
        // has some other type.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (global::Teigha.GraphicsInterface.DrawableOverrule)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe global::bje* nku(global::bje* a, global::Teigha.GraphicsInterface.DrawableOverrule t)
    {
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return a;
    }

    /// <summary>
    /// Writes 1 to the int field at offset 8. nkz writes 0 to the same field.
    /// </summary>
    internal static unsafe void nky(global::bjf* a)
    {
        *(int*)((byte*)(void*)a + 8) = 1;
    }

    internal static unsafe void nkz(global::bjf* a)
    {
        *(int*)((byte*)(void*)a + 8) = 0;
    }

    internal static unsafe global::OdDbDictionary* nld(global::afg* a)
    {
        return (global::OdDbDictionary*)(*(int*)a);
    }

    /// <summary>
    /// Clears the dictionary holder, then passes the source's pointer word to nlg.
    /// </summary>
    internal static unsafe global::afg* nlf(global::afg* a, global::OdBaseObjectPtr* pObject)
    {
        *(int*)a = 0;
        nlg(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe global::bjc* nlp(global::bjc* a, global::Teigha.GraphicsInterface.MgDrawableOverrule* pObject, global::OdRxObjMod __unnamed001)
    {
        *(int*)a = (int)pObject;
        return a;
    }

    internal static unsafe void nlq(void* p)
    {
        odrxFree(p);
    }

    /// <summary>
    /// Reinterprets the object as bjf and hands it to nly. nlw does the same for an
    /// MgDrawableOverrule pointer.
    /// </summary>
    internal static unsafe void nlu(global::bjd* a)
    {
        nly((global::bjf*)a);
    }

    internal static unsafe void nlw(global::Teigha.GraphicsInterface.MgDrawableOverrule* a)
    {
        nly((global::bjf*)a);
    }

    internal static unsafe void nlz(global::OdGiDrawableOverrule* a)
    {
        aabd((global::OdRxOverrule*)a);
    }

    internal static unsafe void nma(void* p)
    {
        odrxFree(p);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void nmb(global::bje* a)
    {
        // Frees the DrawableOverrule handle and resets the slot to 0.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe global::bje* nme(global::bje* a)
    {
        // Allocates an overrule slot whose target starts as null. nku fills it later.
        int* ptr = (int*)a;
        IntPtr value = (IntPtr)GCHandle.Alloc((object)(DrawableOverrule)null);
        *ptr = (int)value;
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::oq.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void delete(void* A_0, void* A_1, global::oq.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Returns the OdMgDrawableTraits pointer held in the holder's first word.
    /// </summary>
    internal static unsafe global::Teigha.GraphicsInterface.OdMgDrawableTraits* nmg(global::bjg* a)
    {
        return (global::Teigha.GraphicsInterface.OdMgDrawableTraits*)(*(int*)a);
    }

    internal static unsafe int nmi(global::bjh* a)
    {
        // Here the counter is 8 bytes in.
        return xre((global::OdRefCounter*)((byte*)(void*)a + 8));
    }

    internal static unsafe void nmk(global::bjh* a)
    {
        xrf((global::OdRefCounter*)((byte*)(void*)a + 8));
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe global::bji* nml(global::bji* a, global::Teigha.GraphicsInterface.DrawableTraits t)
    {
        // Sets the DrawableTraits target on the handle already stored in the slot. nnc must have
        // allocated that handle first.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return a;
    }

    internal static unsafe global::bjg* nmo(global::bjg* a, global::Teigha.GraphicsInterface.OdMgDrawableTraits* pObject, global::OdRxObjMod __unnamed001)
    {
        *(int*)a = (int)pObject;
        return a;
    }

    internal static unsafe void nmp(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void nmy(global::OdGiDrawableTraits* a)
    {
        xri((global::OdRxObject*)a);
    }

    internal static unsafe void nna(void* p)
    {
        odrxFree(p);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void nnb(global::bji* a)
    {
        // Releases the DrawableTraits handle and zeroes the slot.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe global::bji* nnc(global::bji* a)
    {
        int* ptr = (int*)a;
        // Allocates the DrawableTraits handle with a null target and stores it as a 4-byte int.
        IntPtr value = (IntPtr)GCHandle.Alloc((object)(DrawableTraits)null);
        *ptr = (int)value;
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::qu.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe global::OdGiFaceStyle* nne(global::apx* a)
    {
        return (global::OdGiFaceStyle*)(*(int*)a);
    }

    /// <summary>
    /// Clears the face-style holder, then passes the source pointer word to nni.
    /// </summary>
    internal static unsafe global::apx* nng(global::apx* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        nni(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::hz.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::dw.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::lq.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe global::OdGiGenericTexture* nnl(global::zt* a)
    {
        return (global::OdGiGenericTexture*)(*(int*)a);
    }

    /// <summary>
    /// Clears the generic-texture holder before nnu receives the source pointer.
    /// </summary>
    internal static unsafe global::zt* nnn(global::zt* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        nnu(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe global::OdGiProceduralTexture* nno(global::aai* a)
    {
        return (global::OdGiProceduralTexture*)(*(int*)a);
    }

    /// <summary>
    /// Clears the procedural-texture holder before nnw receives the source pointer.
    /// </summary>
    internal static unsafe global::aai* nnq(global::aai* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        nnw(a, (int)(*(int*)pObject));
        return a;
    }

    /// <summary>
    /// Reads the OdGiVariant pointer from the first word of the holder.
    /// </summary>
    internal static unsafe global::OdGiVariant* adnb(global::zn* a)
    {
        return (global::OdGiVariant*)(*(int*)a);
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::ar.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::bm.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::nd.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe global::OdGiGradientBackgroundTraits* nny(global::art* a)
    {
        return (global::OdGiGradientBackgroundTraits*)(*(int*)a);
    }

    /// <summary>
    /// Clears the gradient-background holder before noc receives the source pointer.
    /// </summary>
    internal static unsafe global::art* noa(global::art* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        noc(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::me.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe global::OdGiGroundPlaneBackgroundTraits* noe(global::arq* a)
    {
        return (global::OdGiGroundPlaneBackgroundTraits*)(*(int*)a);
    }

    /// <summary>
    /// Clears the ground-plane-background holder before noi receives the source pointer.
    /// </summary>
    internal static unsafe global::arq* nog(global::arq* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        noi(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::ft.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe global::OdGiImageBackgroundTraits* nok(global::ars* a)
    {
        return (global::OdGiImageBackgroundTraits*)(*(int*)a);
    }

    /// <summary>
    /// Clears the image-background holder before noo receives the source pointer.
    /// </summary>
    internal static unsafe global::ars* nom(global::ars* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        noo(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::sm.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Sets up an empty image: pixel pointer at offset 0, width at 4 and height at 8 are all zero.
    /// noq, nor and nos then read back a null pointer and a 0 by 0 size.
    /// </summary>
    internal static unsafe global::OdGiImageBGRA32* nop(global::OdGiImageBGRA32* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)(void*)a + 4) = 0;
        *(int*)((byte*)(void*)a + 8) = 0;
        return a;
    }

    internal static unsafe global::OdGiPixelBGRA32* noq(global::OdGiImageBGRA32* a)
    {
        return (global::OdGiPixelBGRA32*)(*(int*)a);
    }

    /// <summary>
    /// Width is read from offset 4 as an int and returned as uint.
    /// </summary>
    internal static unsafe uint nor(global::OdGiImageBGRA32* a)
    {
        return (uint)(*(int*)((byte*)(void*)a + 4));
    }

    internal static unsafe uint nos(global::OdGiImageBGRA32* a)
    {
        return (uint)(*(int*)((byte*)(void*)a + 8));
    }

    /// <summary>
    /// Sets width, height and pixel pointer together. For example, 640, 480 and p store 640 at +4,
    /// 480 at +8 and p at +0. The pixel data is referenced, not copied.
    /// </summary>
    internal static unsafe void nou(global::OdGiImageBGRA32* a, uint imageWidth, uint imageHeight, global::OdGiPixelBGRA32* imageData)
    {
        *(int*)((byte*)(void*)a + 4) = (int)imageWidth;
        *(int*)((byte*)(void*)a + 8) = (int)imageHeight;
        *(int*)a = (int)imageData;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::he.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Returns the same pointer it is given, without any conversion.
    /// </summary>
    internal static unsafe global::OdGiImageTexture* nov(global::OdGiImageTexture* a)
    {
        return a;
    }

    internal static unsafe void now(global::OdGiImageTexture* a)
    {
        xri((global::OdRxObject*)a);
    }

    internal static unsafe int noy(global::bjj* a)
    {
        // In this layout the counter is 4 bytes in.
        return xre((global::OdRefCounter*)((byte*)(void*)a + 4));
    }

    internal static unsafe void npa(global::bjj* a)
    {
        xrf((global::OdRefCounter*)((byte*)(void*)a + 4));
    }

    internal static unsafe global::OdGiImageFileTexture* npb(global::zo* a)
    {
        return (global::OdGiImageFileTexture*)(*(int*)a);
    }

    /// <summary>
    /// Clears the image-file-texture holder before npi receives the source pointer.
    /// </summary>
    internal static unsafe global::zo* npd(global::zo* a, global::OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        npi(a, (int)(*(int*)pObject));
        return a;
    }

    internal static unsafe global::OdGiImageTexture* npe(global::aaj* a)
    {
        return (global::OdGiImageTexture*)(*(int*)a);
    }

    /// <summary>
    /// Stores the image-texture pointer as given. The OdRxObjMod argument only selects this
    /// overload.
    /// </summary>
    internal static unsafe global::aaj* npg(global::aaj* a, global::OdGiImageTexture* pObject, global::OdRxObjMod __unnamed001)
    {
        *(int*)a = (int)pObject;
        return a;
    }

    internal static unsafe void npl(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void npp(global::bjj* a)
    {
        xri((global::OdRxObject*)a);
    }

    internal static unsafe void npq(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::kt.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Default attenuation: type 0 at +0, the one-byte flag at +4 cleared, start limit 1.0 at +8
    /// and end limit 10.0 at +16. npv, npx and npy read back false, 1.0 and 10.0.
    /// </summary>
    internal static unsafe global::OdGiLightAttenuation* npr(global::OdGiLightAttenuation* a)
    {
        *(int*)a = 0;
        *(sbyte*)((byte*)(void*)a + 4) = 0;
        *(double*)((byte*)(void*)a + 8) = 1.0;
        *(double*)((byte*)(void*)a + 16) = 10.0;
        return a;
    }

    internal static unsafe void nps(global::OdGiLightAttenuation* a, global::OdGiLightAttenuation.AttenuationType typ)
    {
        *(int*)a = (int)typ;
    }

    internal static unsafe global::OdGiLightAttenuation.AttenuationType npt(global::OdGiLightAttenuation* a)
    {
        return (global::OdGiLightAttenuation.AttenuationType)(*(int*)a);
    }

    /// <summary>
    /// The bool is written as one byte at offset 4, matching the single byte that npv compares with
    /// zero.
    /// </summary>
    internal static unsafe void npu(global::OdGiLightAttenuation* a, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        *(bool*)((byte*)(void*)a + 4) = on;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool npv(global::OdGiLightAttenuation* a)
    {
        return *(sbyte*)((byte*)(void*)a + 4) != 0;
    }

    /// <summary>
    /// Stores both limits as given. For example, (2.5, 20.0) puts 2.5 at +8 and 20.0 at +16, which
    /// is what npx and npy return.
    /// </summary>
    internal static unsafe void npw(global::OdGiLightAttenuation* a, double startlim, double endlim)
    {
        *(double*)((byte*)(void*)a + 8) = startlim;
        *(double*)((byte*)(void*)a + 16) = endlim;
    }

    internal static unsafe double npx(global::OdGiLightAttenuation* a)
    {
        return *(double*)((byte*)(void*)a + 8);
    }

    internal static unsafe double npy(global::OdGiLightAttenuation* a)
    {
        return *(double*)((byte*)(void*)a + 16);
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::oc.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void npz(global::Teigha.GraphicsInterface.OdMgLightTraits* a, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        // Sets On on the managed LightTraits held in the slot 4 bytes in. nqa reads the same
        // property.
        nqg((global::bjm*)((byte*)(void*)a + 4)).On = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nqa(global::Teigha.GraphicsInterface.OdMgLightTraits* a)
    {
        return nqg((global::bjm*)((byte*)(void*)a + 4)).On;
    }

    internal static unsafe global::Teigha.GraphicsInterface.OdMgLightTraits* nqb(global::bjk* a)
    {
        return (global::Teigha.GraphicsInterface.OdMgLightTraits*)(*(int*)a);
    }

    internal static unsafe int nqd(global::bjl* a)
    {
        // This object's counter sits at offset 8.
        return xre((global::OdRefCounter*)((byte*)(void*)a + 8));
    }

    internal static unsafe void nqf(global::bjl* a)
    {
        xrf((global::OdRefCounter*)((byte*)(void*)a + 8));
    }

    [SecuritySafeCritical]
    internal static unsafe global::Teigha.GraphicsInterface.LightTraits nqg(global::bjm* a)
    {
        // Resolves the LightTraits handle stored in the slot. The cast throws if the target has
        // another type.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (global::Teigha.GraphicsInterface.LightTraits)gCHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe global::bjm* nqh(global::bjm* a, global::Teigha.GraphicsInterface.LightTraits t)
    {
        // Sets the target of the existing LightTraits handle. nqy must have allocated it.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return a;
    }

    internal static unsafe global::bjk* nqk(global::bjk* a, global::Teigha.GraphicsInterface.OdMgLightTraits* pObject, global::OdRxObjMod __unnamed001)
    {
        *(int*)a = (int)pObject;
        return a;
    }

    internal static unsafe void nql(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void nqu(global::OdGiLightTraits* a)
    {
        xri((global::OdRxObject*)a);
    }

    internal static unsafe void nqw(void* p)
    {
        odrxFree(p);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void nqx(global::bjm* a)
    {
        // Frees the LightTraits handle and writes 0 to the slot.
        IntPtr intPtr = new IntPtr(*(int*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe global::bjm* nqy(global::bjm* a)
    {
        // Allocates a LightTraits handle with a null target. Until nqh runs, nqg returns null and
        // npz or nqa would dereference it.
        int* ptr = (int*)a;
        IntPtr value = (IntPtr)GCHandle.Alloc((object)(LightTraits)null);
        *ptr = (int)value;
        return a;
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::ct.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe global::bjo* nrd(global::bjo* a, uint index, global::OdGiEdgeStyle.LineType* val)
    {
        // Passes the index and value pointer on to nru and returns its result.
        return nru(a, index, val);
    }

    internal static unsafe global::OdGiEdgeStyle.LineType* nrh(global::bjo* a, uint arrayIndex)
    {
        // nrx runs on the index before the element address is computed. Each LineType takes 4
        // bytes, so index 3 gives data plus 12 bytes.
        nrx(a, arrayIndex);
        return (global::OdGiEdgeStyle.LineType*)((int)(arrayIndex * 4u) + *(int*)a);
    }

    internal static unsafe void nrm(global::bjo.Buffer* a)
    {
        // The buffer starts with its reference counter, so the buffer pointer itself is handed to
        // xrf.
        xrf((global::OdRefCounter*)a);
    }

    internal static unsafe global::OdGiEdgeStyle.LineType* nrp(global::bjo.Buffer* a)
    {
        // Element data begins 16 bytes after the buffer header. nrr steps back by the same 16
        // bytes, so the two are inverses: data at 0x1010 means the header is at 0x1000.
        return (global::OdGiEdgeStyle.LineType*)((byte*)(void*)a + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nrq(global::bjo* a)
    {
        // True when xre reports more than 1 for the counter in the header 16 bytes before the
        // element data.
        return xre((global::OdRefCounter*)((byte*)(void*)(*(int*)a) - 16)) > 1;
    }

    internal static unsafe global::bjo.Buffer* nrr(global::bjo* a)
    {
        return (global::bjo.Buffer*)((*(int*)a) - 16);
    }

    internal static unsafe global::OdGiEdgeStyle.LineType* nrs(global::bjo* a)
    {
        // Returns the element data pointer kept in the array's first word.
        return (global::OdGiEdgeStyle.LineType*)(*(int*)a);
    }

    /// <summary>
    /// The body is empty, so releasing LineType elements performs no per-element work here.
    /// </summary>
    internal static unsafe void nsa(global::OdGiEdgeStyle.LineType* objects, uint numObjects)
    {
    }

    internal static unsafe void nsb(global::OdGiEdgeStyle.LineType* pDestination, global::OdGiEdgeStyle.LineType* pSource, uint numElements)
    {
        // Copies numElements shifted left by 2 bytes. For example, 5 elements move 20 bytes, and
        // memmove gives a correct result when the ranges overlap.
        memmove((void*)pDestination, (void*)pSource, numElements << 2);
    }
}
