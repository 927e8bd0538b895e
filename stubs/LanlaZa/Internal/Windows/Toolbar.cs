// Stand-in for LanlaZa.Internal.Windows.Toolbar (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class Toolbar
  {
    unsafe IcToolbar* m_imp;

    internal unsafe IcToolbar* GetImpObj() => m_imp;
  }
}
