// Stand-in for LanlaZa.Windows.StatusBarMouseDownEventHandler (the LanlaZa host's API); not the real product.
namespace LanlaZa.Windows
{
  public delegate void StatusBarMouseDownEventHandler(object sender, StatusBarMouseDownEventArgs e);
}
