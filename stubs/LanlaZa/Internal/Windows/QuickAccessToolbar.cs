// Stand-in for LanlaZa.Internal.Windows.QuickAccessToolbar (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class QuickAccessToolbar
  {
    unsafe IcQuickAccessToolbar* m_imp;

    internal unsafe QuickAccessToolbar(IcQuickAccessToolbar* imp) { m_imp = imp; }
    internal unsafe IcQuickAccessToolbar* GetImpObj() => m_imp;
  }
}
