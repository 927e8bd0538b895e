// Stand-in for Teigha.Runtime.DisposableWrapper (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Runtime
{
  public abstract partial class DisposableWrapper : MarshalByRefObject, IDisposable
  {
    IntPtr m_imp;
    bool m_autoDelete;
    bool m_disposed;

    protected DisposableWrapper() { }

    protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
    {
      m_imp = unmanagedPointer;
      m_autoDelete = autoDelete;
    }

    ~DisposableWrapper() { Dispose(false); }

    public IntPtr UnmanagedObject => m_imp;

    public bool IsDisposed => m_disposed;

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (m_disposed) return;
      m_disposed = true;
      if (m_autoDelete && m_imp != IntPtr.Zero) DeleteUnmanagedObject();
      m_imp = IntPtr.Zero;
    }

    /// <summary>Frees the native block of a wrapper that owns one; a managed-only wrapper owns none.</summary>
    protected virtual void DeleteUnmanagedObject() { }
  }
}
