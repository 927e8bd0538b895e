// Stand-in for LanlaZa.Internal.Windows.IRibbonRowItem (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial interface IRibbonRowItem
  {
  }
}
