/*
 * Wraps a native MText fragment: the internal constructor always passes true to the base along
 * with the buffer, and GetImpObj casts that handle back to a typed native pointer.
 */
using System;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// <para>
  /// MText Fragment
  /// </para>
  /// </summary>
  [Teigha.Runtime.Wrapper("OdDbMTextFragment")]
  public sealed class MTextFragment : Teigha.Runtime.DisposableWrapper
  {
    internal unsafe OdDbMTextFragment * GetImpObj()
    {
      System.IntPtr ptr = UnmanagedObject;
      void * ret = ptr.ToPointer();
      GC.KeepAlive(this);
      return (OdDbMTextFragment *) ret;
    }
    internal MTextFragment(System.IntPtr buffer) : base(buffer, true)
    {

    }
  }
}
