// Stand-in for the ODA engine's native helpers that the PDF export wrapper calls (ODA Teigha .NET API); not the real product.
using System;
using System.Runtime.InteropServices;
using TD_PDF_2D_EXPORT;

internal static unsafe partial class NativeModule
{
  internal static void* AllocateBuffer(uint size) => Marshal.AllocHGlobal(new IntPtr(size)).ToPointer();

  /// <summary>PRC compression word: bits 0-1 the B-rep level, bit 2 compress B-rep, bit 3 compress tessellation.</summary>
  internal static void SetPrcCompression(PDFExportParams* p, PDF3D_ENUMS.PRCCompressionLevel level, bool compressBrep, bool compressTessellation)
  {
    p->m_prcBRepCompressionLevel = compressBrep ? ((uint)level & 3) | 4 : 0;
    if (compressTessellation) p->m_prcBRepCompressionLevel |= 8;
  }

  internal static Teigha.Core.OdString* StringArrayBegin(OdStringArray* a) => (Teigha.Core.OdString*)a->m_pData;

  internal static Teigha.Core.OdString* StringArrayEnd(OdStringArray* a) => (Teigha.Core.OdString*)NativeArray.End(a->m_pData, sizeof(Teigha.Core.OdString));

  internal static void StringArrayAppend(OdStringArray* a, string value)
  {
    var s = new Teigha.Core.OdString();
    NativeStrings.Set(&s, value);
    a->m_pData = NativeArray.Append(a->m_pData, &s, sizeof(Teigha.Core.OdString));
  }

  internal static void StringArrayClear(OdStringArray* a)
  {
    for (var s = StringArrayBegin(a); s != StringArrayEnd(a); s++) NativeStrings.Release(s);
    NativeArray.Free(a->m_pData);
    a->m_pData = null;
  }

  internal static OdGsPageParams* PageParamsBegin(ParamsArray* a) => (OdGsPageParams*)a->m_pData;

  internal static OdGsPageParams* PageParamsEnd(ParamsArray* a) => (OdGsPageParams*)NativeArray.End(a->m_pData, sizeof(OdGsPageParams));

  internal static void PageParamsAppend(ParamsArray* a, OdGsPageParams* item) => a->m_pData = NativeArray.Append(a->m_pData, item, sizeof(OdGsPageParams));

  internal static void PageParamsClear(ParamsArray* a)
  {
    NativeArray.Free(a->m_pData);
    a->m_pData = null;
  }

  internal static void AssignRxObject(OdRxObjectPtr* target, OdRxObject* value) => target->m_pRawPtr = value;

  /// <summary>A new PDFExportParams block with the stand-in module's defaults.</summary>
  internal static PDFExportParams* NewPdfExportParams()
  {
    var p = (PDFExportParams*)Marshal.AllocHGlobal(sizeof(PDFExportParams));
    *p = default(PDFExportParams);
    p->m_versions = (PDFExportParams.PDFExportVersions)15;
    p->m_uHatchDPI = 150;
    p->m_uVectorDPI = 600;
    p->m_uColorImagesDPI = 400;
    p->m_uBWImagesDPI = 400;
    p->m_uImageDCTQuality = 50;
    p->m_BackgroundColor = 0xFFFFFF;
    return p;
  }

  internal static void DeletePdfExportParams(PDFExportParams* p)
  {
    StringArrayClear(&p->m_Layouts._NameArr);
    PageParamsClear(&p->m_PageParams);
    if (p->m_Palette != null) Marshal.FreeHGlobal(new IntPtr(p->m_Palette));
    Marshal.FreeHGlobal(new IntPtr(p));
  }
}
