// Stand-in for LanlaZa.Internal.Windows.IQatItem (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial interface IQatItem
  {
  }
}
