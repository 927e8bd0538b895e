// Stand-in for LanlaZa.Windows.TrayItemBubbleWindowClosedEventHandler (the LanlaZa host's API); not the real product.
namespace LanlaZa.Windows
{
  public delegate void TrayItemBubbleWindowClosedEventHandler(object sender, TrayItemBubbleWindowClosedEventArgs e);
}
