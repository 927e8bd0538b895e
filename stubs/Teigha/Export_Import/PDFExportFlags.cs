// Stand-in for Teigha.Export_Import.PDFExportFlags (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Export_Import
{
  /// <summary>Bits 6-14 are the ones mPDFExportParams sets one by one (UseHLR 7, FlateCompression 8, ...).</summary>
  [Flags]
  public enum PDFExportFlags
  {
    TTFTextAsGeometry = 2,
    SHXTextAsGeometry = 4,
    ZoomToExtentsMode = 16,
  }
}
