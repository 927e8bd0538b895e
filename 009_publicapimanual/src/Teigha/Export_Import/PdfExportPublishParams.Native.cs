/*
 * Wraps a native PDF export parameter object. The constructor allocates it for the base wrapper,
 * DeleteUnmanagedObject frees it, and OutputStream reads or writes its native output stream
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Teigha.Export_Import
{
    using Teigha.Runtime;

    public sealed partial class mPDFExportParams
    {
        public unsafe mPDFExportParams()
            : base(new IntPtr(NativeModule.NewPdfExportParams()), true)
        {
        }

        protected override unsafe void DeleteUnmanagedObject()
        {
            NativeModule.DeletePdfExportParams(GetImpObj());
        }

        public unsafe StreamBuf OutputStream
        {
            get
            {
                StreamBuf ret = (StreamBuf)RXObject.Create(new IntPtr(GetImpObj()->m_pOutputStream), false);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                // A null value clears the native pointer; otherwise the stream's native object
                // pointer is stored.
                GetImpObj()->m_pOutputStream = value == null ? null : value.GetImpObj();
                GC.KeepAlive(this);
            }
        }
    }
}
