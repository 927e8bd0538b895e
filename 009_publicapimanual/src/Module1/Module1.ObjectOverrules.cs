/*
 * Bridges native overrule calls to managed overrule objects and reads and writes a few native
 * value types by raw byte offset. The ObjectOverrule and OsnapOverrule callbacks find their
 * managed overrule through a GCHandle kept at a fixed offset in the native object. The matching
 * Base helpers pass calls straight on to native routines. Each managed handle goes through Alloc
 * (null target), Set, Get during callbacks, and finally Free, which also zeroes its slot. Memory
 * streams, plot style data and reference-counted arrays are accessed as fields at fixed offsets,
 * and each array's buffer header sits 16 bytes before its element data.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
    // Forwards OdDbObjectOverrule::erase to the managed ObjectOverrule
    internal static unsafe OdResult ObjectOverruleErase(Teigha.DatabaseServices.MgObjectOverrule* overrule, OdDbObject* pSubject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool erasing) {
        // Only Teigha.Runtime.Exception is turned into a status: its ErrorStatus becomes the
        // OdResult returned to the native caller. Other exception types are not caught here.
        try {
            // The GCHandle slot lies 20 bytes into the native overrule. The subject pointer is
            // wrapped as a managed DBObject before Erase is called on the managed overrule.
            GetManagedObjectOverrule((cgi*)((byte*)overrule + 20)).Erase((Teigha.DatabaseServices.DBObject)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject), erasing);
        } catch (Teigha.Runtime.Exception e) {
            return (OdResult)e.ErrorStatus;
        }
        // Reached only when the managed Erase returned without throwing.
        return OdResult.eOk;
    }
    internal static unsafe OdResult ObjectOverruleBaseOpen(Teigha.DatabaseServices.MgObjectOverrule* overrule, OdDbObject* pSubject, OdDb.OpenMode mode) {
        // Each Base helper casts the MgObjectOverrule pointer to the native overrule type and
        // passes the remaining arguments on unchanged. Open goes to acpv, close to acpw and erase
        // to acpx.
        return acpv((OdDbObjectOverrule*)overrule, pSubject, mode);
    }
    internal static unsafe OdResult ObjectOverruleBaseClose(Teigha.DatabaseServices.MgObjectOverrule* overrule, OdDbObject* pSubject) {
        return acpw((OdDbObjectOverrule*)overrule, pSubject);
    }
    internal static unsafe OdResult ObjectOverruleBaseErase(Teigha.DatabaseServices.MgObjectOverrule* overrule, OdDbObject* pSubject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool erasing) {
        return acpx((OdDbObjectOverrule*)overrule, pSubject, erasing);
    }
    internal static unsafe OdResult PropertiesOverruleBaseGetClassId(Teigha.DatabaseServices.MgPropertiesOverrule* overrule, OdDbObject* pSubject, void* pClsid) {
        // The same pass-through for the properties overrule: the class id request goes to acps and
        // list goes to acpt.
        return acps((OdDbPropertiesOverrule*)overrule, pSubject, pClsid);
    }
    internal static unsafe void PropertiesOverruleBaseList(Teigha.DatabaseServices.MgPropertiesOverrule* overrule, OdDbEntity* pSubject) {
        acpt((OdDbPropertiesOverrule*)overrule, pSubject);
    }
    internal static unsafe Teigha.DatabaseServices.MgPropertiesOverrule* GetPropertiesOverrulePtr(cgc* pointer) {
        // The cgc slot holds the overrule pointer itself, so reading it is one dereference.
        // AttachPropertiesOverrulePtr writes the same slot.
        return *(Teigha.DatabaseServices.MgPropertiesOverrule**)pointer;
    }
    internal static unsafe int PropertiesOverruleNumRefs(cgd* impl) {
        // The reference counter sits 24 bytes into the impl. NumRefs returns xre's result for it
        // and AddRef passes it to xrf; the object and osnap overrule helpers use the same offset.
        return xre((OdRefCounter*)((byte*)impl + 24));
    }
    internal static unsafe void PropertiesOverruleAddRef(cgd* impl) {
        xrf((OdRefCounter*)((byte*)impl + 24));
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Teigha.DatabaseServices.PropertiesOverrule GetManagedPropertiesOverrule(cge* root) {
        // The cge slot stores the GCHandle as a raw pointer. A null target comes back as null,
        // while a target of another type makes the cast throw InvalidCastException.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        return (Teigha.DatabaseServices.PropertiesOverrule)handle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cge* SetManagedPropertiesOverrule(cge* root, Teigha.DatabaseServices.PropertiesOverrule target) {
        // Only the target of the existing handle changes, so the slot must first be filled by
        // AllocManagedPropertiesOverruleHandle. On a zero slot, FromIntPtr throws
        // InvalidOperationException.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        handle.Target = target;
        return root;
    }
    /// <summary>
    /// Writes 1 into the int 8 bytes into the overrule, and the Clear variant writes 0 to the same
    /// field. The object and osnap flag helpers use the same offset.
    /// </summary>
    internal static unsafe void SetPropertiesOverruleFlag(cgf* overrule) {
        *(int*)((byte*)overrule + 8) = 1;
    }
    internal static unsafe void ClearPropertiesOverruleFlag(cgf* overrule) {
        *(int*)((byte*)overrule + 8) = 0;
    }
    internal static unsafe Teigha.DatabaseServices.MgObjectOverrule* GetObjectOverrulePtr(cgg* pointer) {
        // Follows the same layout as the properties helpers: cgg holds the native pointer, cgh
        // keeps its counter at offset 24, and cgi holds the GCHandle to the managed
        // ObjectOverrule.
        return *(Teigha.DatabaseServices.MgObjectOverrule**)pointer;
    }
    internal static unsafe int ObjectOverruleNumRefs(cgh* impl) {
        return xre((OdRefCounter*)((byte*)impl + 24));
    }
    internal static unsafe void ObjectOverruleAddRef(cgh* impl) {
        xrf((OdRefCounter*)((byte*)impl + 24));
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Teigha.DatabaseServices.ObjectOverrule GetManagedObjectOverrule(cgi* root) {
        // Called from ObjectOverruleErase on every erase, so the handle must have been set before
        // the native overrule can call back.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        return (Teigha.DatabaseServices.ObjectOverrule)handle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe cgi* SetManagedObjectOverrule(cgi* root, Teigha.DatabaseServices.ObjectOverrule target) {
        // Swaps the target in place. The handle allocated by AllocManagedObjectOverruleHandle
        // stays the same until it is freed.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        handle.Target = target;
        return root;
    }
    /// <summary>
    /// The same offset-8 flag as for the properties overrule: 1 here, 0 in the Clear variant.
    /// </summary>
    internal static unsafe void SetObjectOverruleFlag(cgj* overrule) {
        *(int*)((byte*)overrule + 8) = 1;
    }
    internal static unsafe void ClearObjectOverruleFlag(cgj* overrule) {
        *(int*)((byte*)overrule + 8) = 0;
    }
    internal static unsafe OdDbObject* GetDbObject(vu* pointer) {
        // The vu slot holds the object pointer directly.
        return *(OdDbObject**)pointer;
    }
    /// <summary>
    /// Stores pObject in the slot and returns the slot. No reference count is changed here.
    /// </summary>
    internal static unsafe cgc* AttachPropertiesOverrulePtr(cgc* pointer, Teigha.DatabaseServices.MgPropertiesOverrule* pObject, OdRxObjMod mode) {
        *(Teigha.DatabaseServices.MgPropertiesOverrule**)pointer = pObject;
        return pointer;
    }
    internal static unsafe void FreePropertiesOverrulePtrMemory(void* p) {
        // Every Free...Memory helper in this class hands its block to odrxFree.
        odrxFree(p);
    }
    internal static unsafe cgg* AttachObjectOverrulePtr(cgg* pointer, Teigha.DatabaseServices.MgObjectOverrule* pObject, OdRxObjMod mode) {
        *(Teigha.DatabaseServices.MgObjectOverrule**)pointer = pObject;
        return pointer;
    }
    internal static unsafe void FreeObjectOverrulePtrMemory(void* p) {
        odrxFree(p);
    }
    internal static unsafe void ReleaseObjectOverruleImpl(cgh* impl) {
        // Both object overrule release helpers cast the pointer to cgj and pass it to uap. The
        // properties pair casts to cgf and uses uar.
        uap((cgj*)impl);
    }
    internal static unsafe void ReleaseObjectOverrule(Teigha.DatabaseServices.MgObjectOverrule* overrule) {
        uap((cgj*)overrule);
    }
    internal static unsafe void ReleasePropertiesOverruleImpl(cgd* impl) {
        uar((cgf*)impl);
    }
    internal static unsafe void ReleasePropertiesOverrule(Teigha.DatabaseServices.MgPropertiesOverrule* overrule) {
        uar((cgf*)overrule);
    }
    internal static unsafe void DestroyObjectOverruleBase(OdDbObjectOverrule* overrule) {
        // Destroying a base overrule of either kind passes it to aabd as an OdRxOverrule.
        aabd((OdRxOverrule*)overrule);
    }
    internal static unsafe void DestroyPropertiesOverruleBase(OdDbPropertiesOverrule* overrule) {
        aabd((OdRxOverrule*)overrule);
    }
    internal static unsafe void FreePropertiesOverruleMemory(void* p) {
        odrxFree(p);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeManagedPropertiesOverruleHandle(cge* root) {
        // Frees the handle and then zeroes the slot. A later Get or Set on the same slot then
        // fails in FromIntPtr instead of reading a freed handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        handle.Free();
        *(void**)root = null;
    }
    internal static unsafe void FreeObjectOverruleMemory(void* p) {
        odrxFree(p);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeManagedObjectOverruleHandle(cgi* root) {
        // Same free-then-zero sequence for the ObjectOverrule slot.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        handle.Free();
        *(void**)root = null;
    }
    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its raw value in the slot, so Get
    /// returns null until Set runs. Each Alloc needs exactly one matching Free to release the
    /// handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe cge* AllocManagedPropertiesOverruleHandle(cge* root) {
        *(void**)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
        return root;
    }
    /// <summary>
    /// Same empty-handle allocation for the ObjectOverrule slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cgi* AllocManagedObjectOverruleHandle(cgi* root) {
        *(void**)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
        return root;
    }
    internal static unsafe void DestroyFlatMemStream(OdFlatMemStream* stream) {
        // Each overload casts its stream type to OdRxObject and passes it to xri.
        xri((OdRxObject*)stream);
    }
    internal static unsafe void DestroyFlatMemStream(cgt* stream) {
        xri((OdRxObject*)stream);
    }
    internal static unsafe void DestroyFlatMemStream(cgu* stream) {
        xri((OdRxObject*)stream);
    }
    internal static unsafe void DestroyFlatMemStream(cgv* stream) {
        xri((OdRxObject*)stream);
    }
    // Sets all four corner points to the origin
    internal static unsafe OdRectangle3d* InitRectangle3d(OdRectangle3d* rectangle) {
        // Treats OdRectangle3d as 12 consecutive doubles, that is, four corners of x, y and z
        // each.
        double* coordinates = (double*)rectangle;
        for (int index = 0; index < 12; index++)
            coordinates[index] = 0d;
        return rectangle;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasComObject(cgw* pointer) {
        // True when the slot holds a non-null pointer. GetComObject returns that pointer without
        // changing any reference count.
        return *(void**)pointer != null;
    }
    internal static unsafe IUnknown* GetComObject(cgw* pointer) {
        return *(IUnknown**)pointer;
    }
    /// <summary>
    /// Both bodies are empty, so AddRef and Release on a cgv stream have no effect.
    /// </summary>
    internal static unsafe void StaticMemStreamAddRef(cgv* stream) {
    }
    internal static unsafe void StaticMemStreamRelease(cgv* stream) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MemStreamIsEof(cgu* stream) {
        // The length is a long at offset 8 and the position a long at offset 16. The stream is at
        // its end when they are equal, for example length 10 at position 10.
        return *(long*)((byte*)stream + 8) - *(long*)((byte*)stream + 16) == 0L;
    }
    internal static unsafe ulong MemStreamTell(cgu* stream) {
        // Tell and Length return the same two fields that IsEof compares, converted from long to
        // ulong.
        return (ulong)*(long*)((byte*)stream + 16);
    }
    internal static unsafe ulong MemStreamLength(cgu* stream) {
        return (ulong)*(long*)((byte*)stream + 8);
    }
    internal static unsafe ulong MemStreamBytesLeft(cgu* stream) {
        // Bytes left is length minus position, so length 10 at position 4 gives 6. A position
        // beyond the length gives a negative difference, which wraps to a very large ulong.
        return (ulong)(*(long*)((byte*)stream + 8) - *(long*)((byte*)stream + 16));
    }
    /// <summary>
    /// Writes the buffer pointer at offset 24, the length at 8 and the position at 16. The buffer
    /// is referenced, not copied, so it must stay valid for as long as the stream reads it.
    /// </summary>
    internal static unsafe void InitMemStream(cgt* stream, void* buffer, ulong numBytes, ulong curPosition) {
        *(void**)((byte*)stream + 24) = buffer;
        *(long*)((byte*)stream + 8) = (long)numBytes;
        *(long*)((byte*)stream + 16) = (long)curPosition;
    }
    internal static unsafe byte* GetMemStreamData(cgt* stream) {
        // Returns the buffer pointer that InitMemStream stored at offset 24.
        return *(byte**)((byte*)stream + 24);
    }
    internal static unsafe OdDbOrdinateDimension* GetOrdinateDimension(avi* pointer) {
        return *(OdDbOrdinateDimension**)pointer;
    }
    internal static unsafe avi* QueryOrdinateDimensionPtr(avi* pointer, OdRxObjectPtr* pObject) {
        *(void**)pointer = null;
        uec(pointer, *(OdRxObject**)pObject);
        return pointer;
    }
    // Forwards OdDbOsnapOverrule::getOsnapPoints to the managed OsnapOverrule
    internal static unsafe OdResult OsnapOverruleGetObjectSnapPoints(Teigha.DatabaseServices.MgOsnapOverrule* overrule, OdDbEntity* pSubject, OdDb.OsnapMode osnapMode, int gsSelectionMark, OdGePoint3d* pickPoint, OdGePoint3d* lastPoint, OdGeMatrix3d* xWorldToEye, abq* snapPoints) {
        try {
            // The native snap point array is wrapped by pointer with false as the second argument.
            // The other native inputs are converted to managed values before the call.
            Teigha.Geometry.Point3dCollection snapPointCollection = new Teigha.Geometry.Point3dCollection(new IntPtr((void*)snapPoints), false);
            Teigha.Geometry.Matrix3d worldToEye = new Teigha.Geometry.Matrix3d(xWorldToEye);
            Teigha.Geometry.Point3d last = new Teigha.Geometry.Point3d(lastPoint);
            Teigha.Geometry.Point3d pick = new Teigha.Geometry.Point3d(pickPoint);
            // The int selection marker is widened to IntPtr to match the managed signature.
            IntPtr selectionMark = new IntPtr(gsSelectionMark);
            // The GCHandle slot is 20 bytes into the native overrule, as in ObjectOverruleErase.
            // The argument after the snap point collection is passed as null.
            GetManagedOsnapOverrule((chu*)((byte*)overrule + 20)).GetObjectSnapPoints((Teigha.DatabaseServices.Entity)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject), (Teigha.DatabaseServices.ObjectSnapModes)osnapMode, selectionMark, pick, last, worldToEye, snapPointCollection, null);
        } catch (Teigha.Runtime.Exception e) {
            // As in ObjectOverruleErase, the Teigha exception's ErrorStatus becomes the returned
            // OdResult.
            return (OdResult)e.ErrorStatus;
        }
        return OdResult.eOk;
    }
    internal static unsafe OdResult OsnapOverruleGetObjectSnapPoints(Teigha.DatabaseServices.MgOsnapOverrule* overrule, OdDbEntity* pSubject, OdDb.OsnapMode osnapMode, int gsSelectionMark, OdGePoint3d* pickPoint, OdGePoint3d* lastPoint, OdGeMatrix3d* xWorldToEye, abq* snapPoints, OdGeMatrix3d* insertionMat) {
        try {
            // Same forwarding as the overload above, plus the insertion matrix, which is converted
            // to a managed Matrix3d and passed last.
            Teigha.Geometry.Matrix3d insertion = new Teigha.Geometry.Matrix3d(insertionMat);
            Teigha.Geometry.Point3dCollection snapPointCollection = new Teigha.Geometry.Point3dCollection(new IntPtr((void*)snapPoints), false);
            Teigha.Geometry.Matrix3d worldToEye = new Teigha.Geometry.Matrix3d(xWorldToEye);
            Teigha.Geometry.Point3d last = new Teigha.Geometry.Point3d(lastPoint);
            Teigha.Geometry.Point3d pick = new Teigha.Geometry.Point3d(pickPoint);
            IntPtr selectionMark = new IntPtr(gsSelectionMark);
            GetManagedOsnapOverrule((chu*)((byte*)overrule + 20)).GetObjectSnapPoints((Teigha.DatabaseServices.Entity)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject), (Teigha.DatabaseServices.ObjectSnapModes)osnapMode, selectionMark, pick, last, worldToEye, snapPointCollection, null, insertion);
        } catch (Teigha.Runtime.Exception e) {
            return (OdResult)e.ErrorStatus;
        }
        return OdResult.eOk;
    }
    internal static unsafe OdResult OsnapOverruleBaseGetObjectSnapPoints(Teigha.DatabaseServices.MgOsnapOverrule* overrule, OdDbEntity* pSubject, OdDb.OsnapMode osnapMode, int gsSelectionMark, OdGePoint3d* pickPoint, OdGePoint3d* lastPoint, OdGeMatrix3d* xWorldToEye, abq* snapPoints) {
        // The base calls pass every argument unchanged to acqi. The overload with insertionMat
        // uses the acqi form that takes the matrix.
        return acqi((OdDbOsnapOverrule*)overrule, pSubject, osnapMode, gsSelectionMark, pickPoint, lastPoint, xWorldToEye, snapPoints);
    }
    internal static unsafe OdResult OsnapOverruleBaseGetObjectSnapPoints(Teigha.DatabaseServices.MgOsnapOverrule* overrule, OdDbEntity* pSubject, OdDb.OsnapMode osnapMode, int gsSelectionMark, OdGePoint3d* pickPoint, OdGePoint3d* lastPoint, OdGeMatrix3d* xWorldToEye, abq* snapPoints, OdGeMatrix3d* insertionMat) {
        return acqi((OdDbOsnapOverrule*)overrule, pSubject, osnapMode, gsSelectionMark, pickPoint, lastPoint, xWorldToEye, snapPoints, insertionMat);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OsnapOverruleBaseIsContentSnappable(Teigha.DatabaseServices.MgOsnapOverrule* overrule, OdDbEntity* pSubject) {
        // The content-snappable query passes straight to acqj.
        return acqj((OdDbOsnapOverrule*)overrule, pSubject);
    }
    internal static unsafe Teigha.DatabaseServices.MgOsnapOverrule* GetOsnapOverrulePtr(chs* pointer) {
        // Uses the same slot layout as the other overrules: chs holds the native pointer, cht
        // keeps its counter at offset 24, chu holds the GCHandle and chv carries the flag at
        // offset 8.
        return *(Teigha.DatabaseServices.MgOsnapOverrule**)pointer;
    }
    internal static unsafe int OsnapOverruleNumRefs(cht* impl) {
        return xre((OdRefCounter*)((byte*)impl + 24));
    }
    internal static unsafe void OsnapOverruleAddRef(cht* impl) {
        xrf((OdRefCounter*)((byte*)impl + 24));
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Teigha.DatabaseServices.OsnapOverrule GetManagedOsnapOverrule(chu* root) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        // Throws InvalidCastException if the handle's target is not an OsnapOverrule, and returns
        // null while the target is unset.
        return (Teigha.DatabaseServices.OsnapOverrule)handle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe chu* SetManagedOsnapOverrule(chu* root, Teigha.DatabaseServices.OsnapOverrule target) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        // Only the target changes, so the slot must already hold a handle from
        // AllocManagedOsnapOverruleHandle.
        handle.Target = target;
        return root;
    }
    internal static unsafe void SetOsnapOverruleFlag(chv* overrule) {
        *(int*)((byte*)overrule + 8) = 1;
    }
    internal static unsafe void ClearOsnapOverruleFlag(chv* overrule) {
        *(int*)((byte*)overrule + 8) = 0;
    }
    /// <summary>
    /// Stores the pointer without touching any reference count and returns the slot.
    /// </summary>
    internal static unsafe chs* AttachOsnapOverrulePtr(chs* pointer, Teigha.DatabaseServices.MgOsnapOverrule* pObject, OdRxObjMod mode) {
        *(Teigha.DatabaseServices.MgOsnapOverrule**)pointer = pObject;
        return pointer;
    }
    internal static unsafe void FreeOsnapOverrulePtrMemory(void* p) {
        odrxFree(p);
    }
    internal static unsafe void ReleaseOsnapOverruleImpl(cht* impl) {
        // Both osnap release helpers cast the pointer to chv and pass it to uff.
        uff((chv*)impl);
    }
    internal static unsafe void ReleaseOsnapOverrule(Teigha.DatabaseServices.MgOsnapOverrule* overrule) {
        uff((chv*)overrule);
    }
    internal static unsafe void DestroyOsnapOverruleBase(OdDbOsnapOverrule* overrule) {
        aabd((OdRxOverrule*)overrule);
    }
    internal static unsafe void FreeOsnapOverruleMemory(void* p) {
        odrxFree(p);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeManagedOsnapOverruleHandle(chu* root) {
        // Free then zero, as for the other overrule handles.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)root));
        handle.Free();
        *(void**)root = null;
    }
    /// <summary>
    /// Allocates the empty handle that SetManagedOsnapOverrule later fills.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe chu* AllocManagedOsnapOverruleHandle(chu* root) {
        *(void**)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
        return root;
    }
    internal static unsafe void ReleaseStringArray(chw* array) {
        // The array holds a pointer to its element data, and the buffer header begins 16 bytes
        // before it. That header is what ufr receives.
        ufr(GetStringArrayBuffer(array));
    }
    internal static unsafe ushort** StringArrayAt(chw* array, uint index) {
        // Calls ufv with the index, then ufw, and only then computes the element address. The
        // result is slot index within the data, so index 2 lies two pointer widths past the start.
        ufv(array, index);
        ufw(array);
        return *(ushort***)array + index;
    }
    internal static unsafe void StringArrayBufferAddRef(chw.Buffer* buffer) {
        // The buffer's reference counter is at its very start, so the buffer pointer itself is
        // what xrf receives.
        xrf((OdRefCounter*)buffer);
    }
    internal static unsafe ushort** StringArrayBufferData(chw.Buffer* buffer) {
        // The element data follows the 16-byte header. GetStringArrayBuffer steps back by the same
        // 16 bytes.
        return (ushort**)((byte*)buffer + 16);
    }
    internal static unsafe chw.Buffer* GetStringArrayBuffer(chw* array) {
        return (chw.Buffer*)(*(byte**)array - 16);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsStringArrayReferenced(chw* array) {
        // True when xre returns more than 1 for the buffer's counter, for example 2 while a second
        // array shares the buffer.
        return xre((OdRefCounter*)GetStringArrayBuffer(array)) > 1;
    }
    /// <summary>
    /// Elements are raw ushort pointers, so destroying one or many runs no cleanup here.
    /// </summary>
    internal static unsafe void DestroyStrings(ushort** objects, uint numObjects) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool StringAllocatorUseRealloc() {
        return false;
    }
    internal static unsafe void DestroyString(ushort** pObject) {
    }
    internal static unsafe void ConstructStringRange(ushort** pDestination, ushort** pSource, uint numElements) {
        // Copies pointer values front to back, not the strings they point to. A count of 0 writes
        // nothing.
        while (numElements != 0u) {
            numElements--;
            *pDestination++ = *pSource++;
        }
    }
    internal static unsafe void ConstructString(ushort** pElement, ushort** value) {
        *pElement = *value;
    }
    internal static unsafe void CopyStringArrayBuffer(chw* array, ushort** dest, ushort** source, uint len) {
        // Performs the same front-to-back copy of len pointer values. If dest starts inside the
        // source range after source, entries are overwritten before they are read.
        while (len != 0u) {
            len--;
            *dest++ = *source++;
        }
    }
    internal static unsafe ushort** StringAddressOf(ushort** _Arg) {
        return _Arg;
    }
    internal static unsafe void CopyStringRange(ushort** pDestination, ushort** pSource, uint numElements) {
        // Identical in effect to ConstructStringRange: only pointer values are copied.
        while (numElements != 0u) {
            numElements--;
            *pDestination++ = *pSource++;
        }
    }
    internal static unsafe void AssignString(ushort** pElement, ushort** value) {
        *pElement = *value;
    }
    // Sets PlotStyleData to its defaults: white by color, 100% screening, object linetype, fill and line styles
    internal static unsafe OdPsPlotStyleData* InitPlotStyleData(OdPsPlotStyleData* plotStyle) {
        // The offsets written here are the ones every getter and setter below uses: color at 0,
        // policy word at 4, adaptive flag at 6, screening at 8, pens at 10 and 12, linetype, fill,
        // end and join styles at 14 to 20, pattern size at 24 and lineweight at 32.
        knf((uint*)plotStyle, OdCmEntityColor.ColorMethod.kByColor);
        kng((uint*)plotStyle, (byte)255, (byte)255, (byte)255);
        *(short*)((byte*)plotStyle + 4) = 0;
        *((byte*)plotStyle + 6) = 0;
        *(short*)((byte*)plotStyle + 8) = 100;
        *(short*)((byte*)plotStyle + 10) = -1;
        *(short*)((byte*)plotStyle + 12) = -1;
        *(short*)((byte*)plotStyle + 14) = (short)OdPs.LineType.kLtpUseObject;
        *(short*)((byte*)plotStyle + 16) = (short)OdPs.FillStyle.kFsUseObject;
        *(short*)((byte*)plotStyle + 18) = (short)OdPs.LineEndStyle.kLesUseObject;
        *(short*)((byte*)plotStyle + 20) = (short)OdPs.LineJoinStyle.kLjsUseObject;
        *(double*)((byte*)plotStyle + 24) = 0d;
        *(double*)((byte*)plotStyle + 32) = -1d;
        return plotStyle;
    }
    // Gets PlotStyleData::grayScaleOn bit
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlotStyleDataIsGrayScaleOn(OdPsPlotStyleData* plotStyle) {
        // Bit 0x0002 of the policy word holds grayscale. PlotStyleDataSetGrayScaleOn updates it
        // together with bit 0x0004.
        bool grayScaleOn = (*(short*)((byte*)plotStyle + 4) & 0x0002) != 0;
        return grayScaleOn;
    }
    // Sets PlotStyleData::colorPolicy bitfield
    internal static unsafe void PlotStyleDataSetColorPolicy(OdPsPlotStyleData* plotStyle, short colorPolicy) {
        *(short*)((byte*)plotStyle + 4) = colorPolicy;
    }
    // Sets PlotStyleData::physicalPen
    internal static unsafe void PlotStyleDataSetPhysicalPen(OdPsPlotStyleData* plotStyle, short physicalPenNumber) {
        *(short*)((byte*)plotStyle + 10) = physicalPenNumber;
    }
    // Sets PlotStyleData::virtualPen
    internal static unsafe void PlotStyleDataSetVirtualPen(OdPsPlotStyleData* plotStyle, short virtualPenNumber) {
        *(short*)((byte*)plotStyle + 12) = virtualPenNumber;
    }
    // Sets PlotStyleData::screening
    internal static unsafe void PlotStyleDataSetScreening(OdPsPlotStyleData* plotStyle, int screening) {
        *(short*)((byte*)plotStyle + 8) = (short)screening;
    }
    // Sets PlotStyleData::linePatternSize
    internal static unsafe void PlotStyleDataSetLinePatternSize(OdPsPlotStyleData* plotStyle, double linePatternSize) {
        *(double*)((byte*)plotStyle + 24) = linePatternSize;
    }
    // Sets PlotStyleData::linetype
    internal static unsafe void PlotStyleDataSetLinetype(OdPsPlotStyleData* plotStyle, OdPs.LineType linetype) {
        *(short*)((byte*)plotStyle + 14) = (short)linetype;
    }
    // Sets PlotStyleData::adaptiveLinetype
    internal static unsafe void PlotStyleDataSetAdaptiveLinetype(OdPsPlotStyleData* plotStyle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool adaptiveLinetype) {
        *(bool*)((byte*)plotStyle + 6) = adaptiveLinetype;
    }
    // Sets PlotStyleData::grayScaleOn bit
    internal static unsafe void PlotStyleDataSetGrayScaleOn(OdPsPlotStyleData* plotStyle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool grayScaleOn) {
        // Turning grayscale on clears 0x0004 and sets 0x0002. Turning it off sets 0x0004 only when
        // the three low color bytes are not all 0xFF, and then clears 0x0002. For example, policy
        // 0x0003 with a white color becomes 0x0001, and with any other color becomes 0x0005.
        short* colorPolicy = (short*)((byte*)plotStyle + 4);
        if (grayScaleOn) {
            *colorPolicy = (short)((*colorPolicy & ~0x0004) | 0x0002);
        } else {
            byte* color = (byte*)plotStyle;
            if (color[2] == 0xFF && color[1] == 0xFF && color[0] == 0xFF)
                *colorPolicy = (short)(*colorPolicy & ~0x0004);
            else
                *colorPolicy = (short)(*colorPolicy | 0x0004);
            *colorPolicy = (short)(*colorPolicy & ~0x0002);
        }
    }
    // Sets PlotStyleData::ditherOn bit
    internal static unsafe void PlotStyleDataSetDitherOn(OdPsPlotStyleData* plotStyle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ditherOn) {
        // Only bit 0x0001 changes; grayscale and the other policy bits keep their values.
        if (ditherOn)
            *(short*)((byte*)plotStyle + 4) = (short)(*(short*)((byte*)plotStyle + 4) | 0x0001);
        else
            *(short*)((byte*)plotStyle + 4) = (short)(*(short*)((byte*)plotStyle + 4) & ~0x0001);
    }
    // Sets PlotStyleData::lineweight
    internal static unsafe void PlotStyleDataSetLineweight(OdPsPlotStyleData* plotStyle, double lineweight) {
        *(double*)((byte*)plotStyle + 32) = lineweight;
    }
    // Sets PlotStyleData::fillStyle
    internal static unsafe void PlotStyleDataSetFillStyle(OdPsPlotStyleData* plotStyle, OdPs.FillStyle fillStyle) {
        *(short*)((byte*)plotStyle + 16) = (short)fillStyle;
    }
    // Sets PlotStyleData::lineEndStyle
    internal static unsafe void PlotStyleDataSetLineEndStyle(OdPsPlotStyleData* plotStyle, OdPs.LineEndStyle lineEndStyle) {
        *(short*)((byte*)plotStyle + 18) = (short)lineEndStyle;
    }
    // Sets PlotStyleData::lineJoinStyle
    internal static unsafe void PlotStyleDataSetLineJoinStyle(OdPsPlotStyleData* plotStyle, OdPs.LineJoinStyle lineJoinStyle) {
        *(short*)((byte*)plotStyle + 20) = (short)lineJoinStyle;
    }
    // Gets PlotStyleData::color
    internal static unsafe OdCmEntityColor* PlotStyleDataGetColor(OdPsPlotStyleData* plotStyle) {
        // The color lies at offset 0, so the style pointer is also the color pointer.
        return (OdCmEntityColor*)plotStyle;
    }
    // Gets PlotStyleData::colorPolicy bitfield
    internal static unsafe short PlotStyleDataGetColorPolicy(OdPsPlotStyleData* plotStyle) {
        return *(short*)((byte*)plotStyle + 4);
    }
    // Gets PlotStyleData::physicalPen
    internal static unsafe short PlotStyleDataGetPhysicalPen(OdPsPlotStyleData* plotStyle) {
        return *(short*)((byte*)plotStyle + 10);
    }
    // Gets PlotStyleData::virtualPen
    internal static unsafe short PlotStyleDataGetVirtualPen(OdPsPlotStyleData* plotStyle) {
        return *(short*)((byte*)plotStyle + 12);
    }
    // Gets PlotStyleData::screening
    internal static unsafe int PlotStyleDataGetScreening(OdPsPlotStyleData* plotStyle) {
        // The value is stored as a short and widened to int here. The setter truncates its int to
        // short, so values outside -32768..32767 do not round-trip.
        return *(short*)((byte*)plotStyle + 8);
    }
    // Gets PlotStyleData::linePatternSize
    internal static unsafe double PlotStyleDataGetLinePatternSize(OdPsPlotStyleData* plotStyle) {
        return *(double*)((byte*)plotStyle + 24);
    }
    // Gets PlotStyleData::linetype
    internal static unsafe OdPs.LineType PlotStyleDataGetLinetype(OdPsPlotStyleData* plotStyle) {
        return (OdPs.LineType)(*(short*)((byte*)plotStyle + 14));
    }
    // Gets PlotStyleData::adaptiveLinetype
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlotStyleDataIsAdaptiveLinetype(OdPsPlotStyleData* plotStyle) {
        // Any nonzero byte reads as true.
        return *((byte*)plotStyle + 6) != 0;
    }
    // Gets PlotStyleData::ditherOn bit
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlotStyleDataIsDitherOn(OdPsPlotStyleData* plotStyle) {
        bool ditherOn = (*(short*)((byte*)plotStyle + 4) & 0x0001) != 0;
        return ditherOn;
    }
    // Gets PlotStyleData::lineweight
    internal static unsafe double PlotStyleDataGetLineweight(OdPsPlotStyleData* plotStyle) {
        return *(double*)((byte*)plotStyle + 32);
    }
    // Gets PlotStyleData::fillStyle
    internal static unsafe OdPs.FillStyle PlotStyleDataGetFillStyle(OdPsPlotStyleData* plotStyle) {
        return (OdPs.FillStyle)(*(short*)((byte*)plotStyle + 16));
    }
    // Gets PlotStyleData::lineEndStyle
    internal static unsafe OdPs.LineEndStyle PlotStyleDataGetLineEndStyle(OdPsPlotStyleData* plotStyle) {
        return (OdPs.LineEndStyle)(*(short*)((byte*)plotStyle + 18));
    }
    // Gets PlotStyleData::lineJoinStyle
    internal static unsafe OdPs.LineJoinStyle PlotStyleDataGetLineJoinStyle(OdPsPlotStyleData* plotStyle) {
        return (OdPs.LineJoinStyle)(*(short*)((byte*)plotStyle + 20));
    }
    internal static unsafe void ReleasePlotStyleArray(chy* array) {
        // Releasing the array hands its buffer header, 16 bytes before the data, to uia.
        uia(GetPlotStyleArrayBuffer(array));
    }
    internal static unsafe chy* CopyPlotStyleArray(chy* array, chy* source) {
        // The source's data pointer is shared, not duplicated. The buffer's counter, at the header
        // 16 bytes before the data, is then passed to xrf.
        byte* data = *(byte**)source;
        *(byte**)array = data;
        xrf((OdRefCounter*)(data - 16));
        return array;
    }
    internal static unsafe aqa* PlotStyleArrayAt(chy* array, uint index) {
        // Calls uih with the index, then uii, then returns the address of that element, as
        // StringArrayAt does.
        uih(array, index);
        uii(array);
        return *(aqa**)array + index;
    }
    internal static unsafe OdPsPlotStyle* GetPlotStyle(aqa* pointer) {
        return *(OdPsPlotStyle**)pointer;
    }
    internal static unsafe void PlotStyleArrayBufferAddRef(chy.Buffer* buffer) {
        xrf((OdRefCounter*)buffer);
    }
    internal static unsafe aqa* PlotStyleArrayBufferData(chy.Buffer* buffer) {
        return (aqa*)((byte*)buffer + 16);
    }
    internal static unsafe chy.Buffer* GetPlotStyleArrayBuffer(chy* array) {
        // The header lies 16 bytes before the data pointer, and PlotStyleArrayBufferData adds the
        // same 16 back.
        return (chy.Buffer*)(*(byte**)array - 16);
    }
    internal static unsafe aqa* PlotStyleArrayData(chy* array) {
        return *(aqa**)array;
    }
    internal static unsafe OdPsPlotStyle* DerefPlotStyle(aqa* pointer) {
        return *(OdPsPlotStyle**)pointer;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPlotStyleArrayReferenced(chy* array) {
        // True when xre returns more than 1 for the shared buffer's counter.
        return xre((OdRefCounter*)GetPlotStyleArrayBuffer(array)) > 1;
    }
    // Releases the plot style pointers from the last to the first
    internal static unsafe void DestroyPlotStylePtrs(aqa* objects, uint numObjects) {
        // current starts one past the end and is decremented before each uiy call, so it never
        // touches objects + numObjects itself. A count of 0 releases nothing.
        aqa* current = objects + numObjects;
        while (numObjects != 0u) {
            numObjects--;
            current--;
            uiy(current);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool PlotStyleAllocatorUseRealloc() {
        return false;
    }
    internal static unsafe aqa* PlotStylePtrAddressOf(aqa* _Arg) {
        return _Arg;
    }
    internal static unsafe OdDb3PointAngularDimension* GetThreePointAngularDimension(avh* pointer) {
        // Reads the pointer stored in the avh slot.
        return *(OdDb3PointAngularDimension**)pointer;
    }
}
