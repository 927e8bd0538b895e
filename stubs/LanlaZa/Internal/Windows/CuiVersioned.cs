// Stand-in for LanlaZa.Internal.Windows.CuiVersioned (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class CuiVersioned
  {
    unsafe IcCuiVersioned* m_imp;

    internal unsafe IcCuiVersioned* GetImpObj() => m_imp;
  }
}
