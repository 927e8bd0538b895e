// Stand-in for LanlaZa.Internal.Windows.MenuMacro (the LanlaZa host's CUI API); not the real product.
using System;

namespace LanlaZa.Internal.Windows
{
  public partial class MenuMacro : IDisposable
  {
    unsafe IcMenuMacro* m_imp;

    internal unsafe IcMenuMacro* GetImpObj() => m_imp;

    protected virtual unsafe void Dispose(bool disposing) => m_imp = null;

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
