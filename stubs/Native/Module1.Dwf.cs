// Stand-in for the ODA DWF export module's native helpers that the DWF wrappers call (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TD_DWF_EXPORT;

internal partial class Module1
{
  static readonly List<IntPtr> s_dwfPageArrays = new List<IntPtr> { IntPtr.Zero };

  internal static unsafe void* AllocateMemory(uint size) => Marshal.AllocHGlobal(new IntPtr(size)).ToPointer();

  /// <summary>Copies the string reference (the DWF blocks share their strings).</summary>
  internal static unsafe void AssignOdString(OdString* target, OdString* source) => *(IntPtr*)target = *(IntPtr*)source;

  internal static unsafe char* OdStringCStr(OdString* s) => NativeStrings.Buffer(s);

  /// <summary>The font list of a DWF page (4 bytes at offset 72): the stand-in module embeds no fonts, so it is empty.</summary>
  internal static unsafe OdString* OdStringArrayBegin(OdStringArray* a) => null;

  internal static unsafe OdString* OdStringArrayEnd(OdStringArray* a) => null;

  static unsafe byte* PageArrayData(DwfPageDataArray* a) => (byte*)s_dwfPageArrays[a->m_id].ToPointer();

  internal static unsafe DwfPageData* DwfPageDataArrayBegin(DwfPageDataArray* a) => (DwfPageData*)PageArrayData(a);

  internal static unsafe DwfPageData* DwfPageDataArrayEnd(DwfPageDataArray* a) => (DwfPageData*)NativeArray.End(PageArrayData(a), sizeof(DwfPageData));

  internal static unsafe void DwfPageDataArrayAppend(DwfPageDataArray* a, DwfPageData* item)
  {
    lock (s_dwfPageArrays)
    {
      if (a->m_id == 0)
      {
        a->m_id = s_dwfPageArrays.Count;
        s_dwfPageArrays.Add(IntPtr.Zero);
      }
      s_dwfPageArrays[a->m_id] = new IntPtr(NativeArray.Append(PageArrayData(a), item, sizeof(DwfPageData)));
    }
  }
}
