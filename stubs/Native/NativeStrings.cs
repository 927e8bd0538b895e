// Stand-in for the ODA engine's OdString storage (ODA Teigha .NET API); not the real product.
using System;
using System.Runtime.InteropServices;

/// <summary>An OdString here is one pointer to a NUL-terminated UTF-16 buffer of its own (null for the empty string).</summary>
internal static unsafe class NativeStrings
{
  static readonly char* s_empty = (char*)Marshal.AllocHGlobal(2);

  static NativeStrings() { *s_empty = '\0'; }

  internal static char* Buffer(void* odString) => *(char**)odString == null ? s_empty : *(char**)odString;

  internal static void Set(void* odString, string value)
  {
    Release(odString);
    *(IntPtr*)odString = value == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(value);
  }

  internal static void Release(void* odString)
  {
    if (*(IntPtr*)odString != IntPtr.Zero) Marshal.FreeHGlobal(*(IntPtr*)odString);
    *(IntPtr*)odString = IntPtr.Zero;
  }
}
