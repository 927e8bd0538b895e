// Stand-in for Teigha.Core.OdString (ODA Teigha .NET API); not the real product.
namespace Teigha.Core
{
  /// <summary>A native string: one pointer to its UTF-16 buffer (see NativeStrings).</summary>
  internal unsafe partial struct OdString
  {
    internal char* m_pData;
  }
}
