// Stand-in for LanlaZa.Windows.TrayItemBubbleWindowCloseReason (the LanlaZa host's API); not the real product.
namespace LanlaZa.Windows
{
  public enum TrayItemBubbleWindowCloseReason
  {
  }
}
