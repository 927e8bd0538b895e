// Stand-in for LanlaZa.Internal.Windows.RibbonSeparator (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class RibbonSeparator : IRibbonRowItem
  {
    unsafe IcRibbonRowItem* m_imp;

    internal unsafe IcRibbonRowItem* GetImpObj() => m_imp;
  }
}
