/*
 * Backs the DWF and 3D DWF export parameter wrappers with native memory: each constructor
 * allocates an unmanaged block the size of its struct and zeroes it, and each delete hook frees
 * the palette buffer, when one is set, before freeing that block.
 */
using System;
using System.Runtime.InteropServices;
using TD_DWF_EXPORT;

namespace Teigha.Export_Import
{
    public sealed partial class mDwfExportParams
    {
        public unsafe mDwfExportParams()
            : base(Marshal.AllocHGlobal(sizeof(DwExportParams)), true)
        {
            *GetImpObj() = default(DwExportParams);
        }

        protected override unsafe void DeleteUnmanagedObject()
        {
            if (pal != null)
                Marshal.FreeHGlobal(new IntPtr(pal));
            Marshal.FreeHGlobal(UnmanagedObject);
        }
    }

    public sealed partial class mDwf3dExportParams
    {
        public unsafe mDwf3dExportParams()
            : base(Marshal.AllocHGlobal(sizeof(Dwf3dExportParams)), true)
        {
            *GetImpObj() = default(Dwf3dExportParams);
        }

        protected override unsafe void DeleteUnmanagedObject()
        {
            if (pal != null)
                Marshal.FreeHGlobal(new IntPtr(pal));
            Marshal.FreeHGlobal(UnmanagedObject);
        }
    }
}
