// Stand-in for LanlaZa.Internal.Windows.CuiVersion (the LanlaZa host's CUI API); not the real product.
namespace LanlaZa.Internal.Windows
{
  public enum CuiVersion : sbyte
  {
  }
}
