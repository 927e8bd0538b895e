// Stand-in for LanlaZa.Windows.PaletteSet (the CAD host's API); not the real product.
using System.Drawing;
using System.Windows.Forms;

namespace LanlaZa.Windows
{
  /// <summary>A palette set: a tool window of the host showing its palettes (user controls), one tab each.</summary>
  public partial class PaletteSet : Window
  {
    readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill };

    public PaletteSet(string name)
    {
      Name = name;
      Form = new Form { Text = name, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, ClientSize = new Size(260, 600) };
      Form.Controls.Add(m_tabs);
      // closing the window hides the palette set, as in the host
      Form.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Form.Hide(); } };
    }

    public string Name { get; }

    public void Add(string name, Control control)
    {
      var page = new TabPage(name);
      control.Dock = DockStyle.Fill;
      page.Controls.Add(control);
      m_tabs.TabPages.Add(page);
    }

    public bool Visible
    {
      get => Form.Visible;
      set { if (value) Form.Show(); else Form.Hide(); }
    }
  }
}
