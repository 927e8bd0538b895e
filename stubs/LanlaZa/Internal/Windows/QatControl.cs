// Stand-in for LanlaZa.Internal.Windows.QatControl (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class QatControl : IQatItem
  {
    unsafe IcQatItem* m_imp;

    internal unsafe IcQatItem* GetImpObj() => m_imp;
  }
}
