// Stand-in for LanlaZa.Internal.Windows.Workspace (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public partial class Workspace
  {
    unsafe IcWorkspace* m_imp;

    internal unsafe IcWorkspace* GetImpObj() => m_imp;
  }
}
