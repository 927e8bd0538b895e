// Stand-in for LanlaZa.Internal.Windows.RibbonSplitButton (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class RibbonSplitButton : IRibbonRowItem
  {
    unsafe IcRibbonRowItem* m_imp;

    internal unsafe IcRibbonRowItem* GetImpObj() => m_imp;
  }
}
