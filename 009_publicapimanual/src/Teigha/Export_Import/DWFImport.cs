/*
 * Managed wrapper, tied by its attribute to a native type name, that hands a typed pointer read
 * from the base object's unmanaged handle to subclasses and the assembly.
 */
using System;
using Teigha.Runtime;
using TD_DWF_IMPORT;

namespace Teigha.Export_Import
{
    [Wrapper("OdDwfImport")]
    public class DWFImport : RXObject
    {
        protected internal unsafe OdDwfImport* GetImpObj()
        {
            OdDwfImport* ret = (OdDwfImport*)this.UnmanagedObject.ToPointer();
            GC.KeepAlive(this);
            return ret;
        }
        protected internal DWFImport(IntPtr unmanagedPointer, bool autoDelete): base(unmanagedPointer, autoDelete)
        {
        }
    }
}
