// Stand-in for LanlaZa.Internal.Windows.RibbonTabSelector (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class RibbonTabSelector
  {
    unsafe IcRibbonTabSelector* m_imp;

    internal unsafe IcRibbonTabSelector* GetImpObj() => m_imp;
  }
}
