// Stand-in for LanlaZa.Internal.Windows.AppButton (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class AppButton
  {
    unsafe IcAppButton* m_imp;

    internal unsafe AppButton(IcAppButton* imp) { m_imp = imp; }
    internal unsafe IcAppButton* GetImpObj() => m_imp;
  }
}
