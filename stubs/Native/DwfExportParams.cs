// Stand-in for the ODA DWF export module's parameter blocks (ODA Teigha .NET API); not the real product.
using System.Runtime.InteropServices;

namespace TD_DWF_EXPORT
{
  /// <summary>
  /// DwExportParams, read by mDwfExportParams at fixed x86 offsets: database 0, sizes 16/20, format 24, version 28,
  /// background 32, palette 36, flags 40-47 and 80-81, max points 52, raster resolution 56, page data 76. 128 bytes hold
  /// every offset on this machine too.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 128)]
  internal struct DwExportParams { }

  /// <summary>Dwf3dExportParams: database 0, sizes 8/12, background 16, palette 20.</summary>
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct Dwf3dExportParams { }

  /// <summary>DwfPageData: layout name and other strings, thumbnail 40, preview 56, fonts 72; 76 bytes, the step the wrapper walks arrays of them by.</summary>
  [StructLayout(LayoutKind.Sequential, Size = 76)]
  internal struct DwfPageData { }

  /// <summary>
  /// The page data array of a DwExportParams: 4 bytes at offset 76, the next field being at 80, so it holds the number of
  /// an OdArray of DwfPageData kept by Module1 (0: empty), not the array's pointer.
  /// </summary>
  internal struct DwfPageDataArray
  {
    internal int m_id;
  }
}

namespace TD_DWF_IMPORT
{
  [System.Runtime.CompilerServices.NativeCppClass]
  public struct OdDwfImport { }
}
