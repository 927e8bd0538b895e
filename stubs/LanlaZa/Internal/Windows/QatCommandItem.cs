// Stand-in for LanlaZa.Internal.Windows.QatCommandItem (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class QatCommandItem : IQatItem
  {
    unsafe IcQatItem* m_imp;

    internal unsafe IcQatItem* GetImpObj() => m_imp;
  }
}
