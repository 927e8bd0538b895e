// Stand-in for Autodesk.AutoCAD.DatabaseServices.ResultBuffer (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
  /// <summary>
  /// A list of typed values. There is no native engine here: the unmanaged object of a result buffer is a handle to
  /// the buffer itself, and Create gives back the buffer such a handle points to.
  /// </summary>
  public sealed partial class ResultBuffer : IDisposable
  {
    readonly List<TypedValue> m_values = new List<TypedValue>();
    GCHandle m_handle;

    public ResultBuffer(params TypedValue[] values) { m_values.AddRange(values); }

    public static ResultBuffer Create(IntPtr buffer, bool autoDelete) => (ResultBuffer)GCHandle.FromIntPtr(buffer).Target;

    public IntPtr UnmanagedObject
    {
      get
      {
        if (!m_handle.IsAllocated) m_handle = GCHandle.Alloc(this);
        return GCHandle.ToIntPtr(m_handle);
      }
    }

    public TypedValue[] AsArray() => m_values.ToArray();

    public ResultBufferEnumerator GetEnumerator() => new ResultBufferEnumerator(m_values);

    public void Dispose()
    {
      if (m_handle.IsAllocated) m_handle.Free();
    }
  }
}
