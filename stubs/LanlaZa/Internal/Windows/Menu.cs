// Stand-in for LanlaZa.Internal.Windows.Menu (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class Menu
  {
    unsafe IcMenu* m_imp;

    internal unsafe Menu(IcMenu* imp) { m_imp = imp; }
    internal unsafe IcMenu* GetImpObj() => m_imp;
  }
}
