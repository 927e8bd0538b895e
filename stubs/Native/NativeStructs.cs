// Stand-in for native structs of the ODA Teigha engine whose fields the wrappers read (ODA Teigha .NET API); not the real product.
using System.Runtime.InteropServices;

/// <summary>Paper size and margins of one page, in millimetres.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct OdGsPageParams
{
  internal double m_dPaperWidth;
  internal double m_dPaperHeight;
  internal double m_dLeftMargin;
  internal double m_dRightMargin;
  internal double m_dTopMargin;
  internal double m_dBottomMargin;
}

[StructLayout(LayoutKind.Sequential)]
internal struct OdBrMassProps
{
  internal double volume, mass;
  internal double centroid_x, centroid_y, centroid_z;
  internal double radiiGyration_x, radiiGyration_y, radiiGyration_z;
  internal double momInertia_x, momInertia_y, momInertia_z;
  internal double prodInertia_x, prodInertia_y, prodInertia_z;
  internal double prinMoments_x, prinMoments_y, prinMoments_z;
  internal double prinAxes_x_x, prinAxes_x_y, prinAxes_x_z;
  internal double prinAxes_y_x, prinAxes_y_y, prinAxes_y_z;
  internal double prinAxes_z_x, prinAxes_z_y, prinAxes_z_z;
}

[StructLayout(LayoutKind.Sequential)]
internal struct OdFileDependencyInfo
{
  internal OdString mpFullFileName, mpFileName, mpFoundPath, mpFingerprintGuid, mpVersionGuid, mpFeature;
  internal byte mIsModified, mAffectsGraphics;
  internal int mIndex, mTimeStamp, mFileSize, mReferenceCount;
}

/// <summary>OdArray of OdString (see NativeArray).</summary>
internal unsafe struct OdStringArray
{
  internal byte* m_pData;
}

/// <summary>OdArray of OdGsPageParams (see NativeArray).</summary>
internal unsafe struct ParamsArray
{
  internal byte* m_pData;

  internal struct Buffer { }
}

/// <summary>The layouts a PDF export covers: their names.</summary>
internal struct ParamsHandle
{
  internal OdStringArray _NameArr;
}

/// <summary>A smart pointer to an engine object (m_pObject is the Module1 slices' name for the same pointer).</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
internal unsafe struct OdRxObjectPtr
{
  /// <summary>
  /// Copying this stub changes no reference count, unlike the engine's smart pointer, which adds a
  /// reference when copied and releases it when destroyed.
  /// </summary>
  [System.Runtime.InteropServices.FieldOffset(0)] internal OdRxObject* m_pRawPtr;
  [System.Runtime.InteropServices.FieldOffset(0)] internal OdRxObject* m_pObject;
}

/// <summary>AcArray of AcDbObjectId: the layer records of a layer group, as native object pointers (see NativeArray).</summary>
internal unsafe struct AcArrayObjectIds
{
  internal byte* m_pData;
}

/// <summary>AcArray of AcLyLayerFilter*: nested layer filters, as native object pointers (see NativeArray).</summary>
internal unsafe struct AcArrayFilter
{
  internal byte* m_pData;
}

namespace PDF3D_ENUMS
{
  internal enum PRCCompressionLevel { }
}
