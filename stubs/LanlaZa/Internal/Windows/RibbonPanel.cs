// Stand-in for LanlaZa.Internal.Windows.RibbonPanel (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class RibbonPanel
  {
    unsafe IcRibbonPanel* m_imp;

    internal unsafe IcRibbonPanel* GetImpObj() => m_imp;
  }
}
