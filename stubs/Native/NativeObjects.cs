// Stand-in for the ODA Teigha engine's native object pointers (ODA Teigha .NET API); not the real product.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The stand-in engine's "native objects" are managed objects: a native pointer is a weak GCHandle to the object,
/// so a wrapper made from the pointer reaches the same object.
/// </summary>
internal static class NativeObjects
{
  internal static IntPtr NewHandle() => GCHandle.ToIntPtr(GCHandle.Alloc(null, GCHandleType.Weak));

  internal static void Bind(IntPtr handle, object target)
  {
    GCHandle h = GCHandle.FromIntPtr(handle);
    h.Target = target;
  }

  internal static object Target(IntPtr handle) => handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(handle).Target;
}
