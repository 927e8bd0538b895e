// Stand-in for the ODA engine's OdArray buffers (ODA Teigha .NET API); not the real product.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// An OdArray-like native array: one pointer to the items, with a 16-byte header before them
/// (reference count, grow length, allocated length, logical length). A null pointer is the empty array.
/// </summary>
internal static unsafe class NativeArray
{
  const int Header = 16;

  internal static int Length(byte* data) => data == null ? 0 : ((int*)(data - Header))[3];

  internal static byte* End(byte* data, int itemSize) => data + Length(data) * itemSize;

  /// <summary>Appends a copy of itemSize bytes at item; returns the (possibly moved) data pointer.</summary>
  internal static byte* Append(byte* data, void* item, int itemSize)
  {
    int length = Length(data);
    int allocated = data == null ? 0 : ((int*)(data - Header))[2];
    if (length == allocated)
    {
      allocated = Math.Max(4, allocated * 2);
      IntPtr size = new IntPtr(Header + allocated * itemSize);
      byte* block = data == null ? (byte*)Marshal.AllocHGlobal(size) : (byte*)Marshal.ReAllocHGlobal(new IntPtr(data - Header), size);
      data = block + Header;
      ((int*)block)[0] = 1;
      ((int*)block)[1] = 4;
      ((int*)block)[2] = allocated;
      ((int*)block)[3] = length;
    }
    Buffer.MemoryCopy(item, data + length * itemSize, itemSize, itemSize);
    ((int*)(data - Header))[3] = length + 1;
    return data;
  }

  internal static void Free(byte* data)
  {
    if (data != null) Marshal.FreeHGlobal(new IntPtr(data - Header));
  }
}
