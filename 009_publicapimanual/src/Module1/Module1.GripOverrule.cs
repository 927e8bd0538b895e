/*
 * Connects native grip callbacks to managed GripData and GripOverrule objects by storing a
 * GCHandle as a 32-bit int in a native slot. The Alloc, Set, Get and Free helpers create,
 * retarget, resolve and release that handle; the callback methods use the Get helpers to find the
 * managed object to call. Grip data callbacks check the native struct's second int against hpr
 * before trusting its first int, while overrule callbacks find their slot 20 bytes into the native
 * object. A slot must be allocated before Set or Get is used on it, and after Free it holds zero.
 */
using System;
using System.Runtime.InteropServices;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

internal partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GripDataWorldDraw(OdDbGripData* pThis, OdGiWorldDraw* pWd, OdDbStub* entId, OdDbGripOperations.DrawType type, OdGePoint3d* imageGripPoint, double dGripSize)
    {
        GripData CLRobj = null;

        // The native struct is read as ints, so field 1 is the 4 bytes after field 0.
        int* gripFields = (int*)pThis;
        // Only when field 1 equals hpr is field 0 followed to a managed handle; otherwise sry
        // wraps the native pointer in a new GripData.
        if (gripFields[1] == (int)hpr)
        {
            int appData = gripFields[0];
            // A zero app data value leaves CLRobj null, so the method returns true without
            // drawing.
            if (appData != 0)
            {
                // The handle slot sits 4 bytes past the app data address, e.g. appData 0x1000
                // reads the slot at 0x1004.
                CLRobj = GetGripDataTarget((api*)(appData + 4));
            }
        }
        else
        {
            CLRobj = new GripData(sry(pThis, false));
        }

        if (CLRobj != null)
        {
            ImpWorldDraw worldDraw = new ImpWorldDraw((IntPtr)pWd, false);
            Point3d? nullable;
            // A null native image point becomes a null Point3d?, so WorldDraw can tell that no
            // image point was given.
            if (imageGripPoint != null)
            {
                Point3d point = new Point3d(imageGripPoint);
                nullable = new Point3d?(point);
            }
            else
            {
                Point3d? nullablenull = null;
                nullable = nullablenull;
            }
            // The native draw type is cast by number to GripData.DrawType.
            return CLRobj.WorldDraw(
                worldDraw,
                new ObjectId((IntPtr)entId),
                (GripData.DrawType)type,
                nullable, dGripSize);
        }
        return true;
    }

    /// <summary>
    /// Unlike GripDataWorldDraw, field 0 is not checked for zero and no wrapper is created; a field
    /// 1 other than hpr gives null.
    /// </summary>
    internal static unsafe GripData GetGripDataObject(OdDbGripData* pThis)
    {
        int* gripFields = (int*)pThis;
        if (gripFields[1] == (int)hpr)
        {
            return GetGripDataTarget((api*)(gripFields[0] + 4));
        }
        return null;
    }

    /// <summary>
    /// Returns hpr without reading any argument.
    /// </summary>
    internal static unsafe OdRxClass* GripAppDataDesc()
    {
        return hpr;
    }

    /// <summary>
    /// Returns hpr whatever pThis is, matching GripAppDataDesc.
    /// </summary>
    internal static unsafe OdRxClass* GripAppDataIsA(Teigha.DatabaseServices.OdMgGripAppData* pThis)
    {
        return hpr;
    }

    internal static unsafe OdRxObject* GripAppDataQueryX(Teigha.DatabaseServices.OdMgGripAppData* pThis, OdRxClass* protocolClass)
    {
        return srz(pThis, protocolClass);
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe GripData GetGripDataTarget(api* root)
    {
        // A null target casts to null; a target of another type makes the cast throw
        // InvalidCastException.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
        return (GripData)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe api* SetGripDataTarget(api* root, GripData target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
        // Only the target changes; the slot keeps the same handle value, so native code holding
        // the slot needs no update.
        handle.Target = target;
        return root;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeGripDataHandle(api* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
        // Zeroing the slot after Free records that it no longer holds a handle.
        handle.Free();
        *(int*)root = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe api* AllocGripDataHandle(api* root)
    {
        // The handle starts with a null target, which SetGripDataTarget fills in later.
        IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)root = ptr.ToInt32();
        return root;
    }

    internal static unsafe OdResult GetGripPointsFromOverrule(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, abq* gripPoints)
    {
        try
        {
            // The overrule's handle slot is 20 bytes into the native object; the collection wraps
            // the native point array, and both IntegerCollection arguments are passed as null.
            GetGripOverrule((cdd*)((byte*)pThis + 20)).GetGripPoints(
                (Entity)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject),
                new Point3dCollection(new IntPtr(gripPoints), false),
                (IntegerCollection)null, (IntegerCollection)null);
        }
        catch (Teigha.Runtime.Exception ex)
        {
            // Only Teigha.Runtime.Exception is turned into an OdResult; other exceptions propagate
            // to the caller.
            return (OdResult)ex.ErrorStatus;
        }
        return OdResult.eOk;
    }

    internal static unsafe OdResult GetStretchPointsFromOverrule(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, abq* stretchPoints)
    {
        try
        {
            // Uses the same 20-byte slot offset as GetGripPointsFromOverrule.
            GetGripOverrule((cdd*)((byte*)pThis + 20)).GetStretchPoints(
                (Entity)Teigha.Runtime.RXObject.Create((OdRxObject*)pSubject),
                new Point3dCollection(new IntPtr(stretchPoints), false));
        }
        catch (Teigha.Runtime.Exception ex)
        {
            return (OdResult)ex.ErrorStatus;
        }
        return OdResult.eOk;
    }

    internal static unsafe OdResult BaseGetGripPoints(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, abq* gripPoints)
    {
        // Each Base method passes its arguments unchanged to an acd routine after casting pThis to
        // OdDbGripOverrule*.
        return acdc((OdDbGripOverrule*)pThis, pSubject, gripPoints);
    }

    internal static unsafe OdResult BaseGetGripPoints(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, bcp* gripsData, double curViewUnitSize, int gripSize, OdGeVector3d* curViewDir, int bitFlags)
    {
        return acdc((OdDbGripOverrule*)pThis, pSubject, gripsData, curViewUnitSize, gripSize, curViewDir, bitFlags);
    }

    internal static unsafe OdResult BaseMoveGripPointsAt(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, abo* indices, OdGeVector3d* offset)
    {
        return acdd((OdDbGripOverrule*)pThis, pSubject, indices, offset);
    }

    internal static unsafe OdResult BaseMoveGripPointsAt(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, bcq* grips, OdGeVector3d* offset, int bitFlags)
    {
        return acdd((OdDbGripOverrule*)pThis, pSubject, grips, offset, bitFlags);
    }

    internal static unsafe OdResult BaseGetStretchPoints(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, abq* stretchPoints)
    {
        return acde((OdDbGripOverrule*)pThis, pSubject, stretchPoints);
    }

    internal static unsafe OdResult BaseMoveStretchPointsAt(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, abo* indices, OdGeVector3d* offset)
    {
        return acdf((OdDbGripOverrule*)pThis, pSubject, indices, offset);
    }

    internal static unsafe void BaseGripStatus(Teigha.DatabaseServices.MgGripOverrule* pThis, OdDbEntity* pSubject, OdDb.GripStat status)
    {
        acdg((OdDbGripOverrule*)pThis, pSubject, status);
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe GripOverrule GetGripOverrule(cdd* root)
    {
        // Follows the same handle pattern as GetGripDataTarget, but for a GripOverrule.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
        return (GripOverrule)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe cdd* SetGripOverrule(cdd* root, GripOverrule target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
        handle.Target = target;
        return root;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGripOverruleHandle(cdd* root)
    {
        // Releases the overrule's handle and zeroes the slot, as FreeGripDataHandle does.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
        handle.Free();
        *(int*)root = 0;
    }
}
