// Stand-in for the ODA PDF export module's PDFExportParams block (ODA Teigha .NET API); not the real product.
using System.Runtime.InteropServices;

namespace TD_PDF_2D_EXPORT
{
  /// <summary>
  /// The native block mPDFExportParams reads and writes by field name. The order follows the x86 block
  /// (database 0, stream 4, layouts 12, page params 16, background 24, palette 28, DPIs 32-38, hatch types 40-48,
  /// flags 52, searchable text 56, colour policy 60, DCT 92-94, PDF/A 100, PRC compression 108); sizes follow this machine.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal unsafe struct PDFExportParams
  {
    internal OdRxObject* pDb;
    internal OdRxObject* m_pOutputStream;
    internal PDFExportVersions m_versions;
    internal ParamsHandle m_Layouts;
    internal ParamsArray m_PageParams;
    internal uint m_BackgroundColor;
    internal uint* m_Palette;
    internal ushort m_uHatchDPI;
    internal ushort m_uVectorDPI;
    internal ushort m_uColorImagesDPI;
    internal ushort m_uBWImagesDPI;
    internal ExportHatchesType m_eSolidHatchesExportType;
    internal ExportHatchesType m_eGradientHatchesExportType;
    internal ExportHatchesType m_eOtherHatchesExportType;
    internal PDFExportFlags m_flags;
    internal SearchableTextType m_eSearchTextType;
    internal ColorPolicy m_ePolicy;
    internal bool m_bImageDCTCompression;
    internal bool m_bCropImages;
    internal ushort m_uImageDCTQuality;
    internal PRCSupport m_eUse3DPdfMode;
    internal PDF_A_mode m_archived;
    internal OdRxObjectPtr m_prcExportContext;
    internal uint m_prcBRepCompressionLevel;
    internal int m_bIsUsePrcViewBackground;
    internal uint m_prcViewBackgroundColor;

    internal enum PDFExportFlags { }
    internal enum PDFExportVersions { }
    internal enum PDF_A_mode { }
    internal enum ExportHatchesType { }
    internal enum SearchableTextType { }
    internal enum ColorPolicy { }
    internal enum PRCSupport { }
  }
}
