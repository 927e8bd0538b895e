// Stand-in for LanlaZa.Internal.Windows.RibbonTab (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class RibbonTab
  {
    unsafe IcRibbonTab* m_imp;

    internal unsafe RibbonTab(IcRibbonTab* imp) { m_imp = imp; }
    internal unsafe IcRibbonTab* GetImpObj() => m_imp;
  }
}
