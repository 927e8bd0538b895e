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

  internal static unsafe OdString* OdStringArrayBegin(OdStringArray* a) => (OdString*)a->m_pData;

  internal static unsafe OdString* OdStringArrayEnd(OdStringArray* a) => (OdString*)NativeArray.End(a->m_pData, sizeof(OdString));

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
