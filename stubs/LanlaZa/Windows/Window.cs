// Stand-in for LanlaZa.Windows.Window (the CAD host's API); not the real product.
namespace LanlaZa.Windows
{
  /// <summary>A window of the host; the main window is the form the host program gives it, if any.</summary>
  public partial class Window
  {
    public System.Windows.Forms.Form Form { get; set; }

    public void Focus() => Form?.Focus();
  }
}
