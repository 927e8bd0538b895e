// Stand-in for LanlaZa.Windows.SaveFileDialog (the CAD host's API); not the real product.
using System.Windows.Forms;

namespace LanlaZa.Windows
{
  /// <summary>The host's save dialog: answers with the path the host program set (Answer), else asks in a file dialog.</summary>
  public partial class SaveFileDialog
  {
    public enum SaveFileDialogFlags { DefaultIsFolder = 4 }

    readonly string m_title, m_defaultName, m_extension;

    public SaveFileDialog(string title, string defaultName, string extension, string dialogName, SaveFileDialogFlags flags)
    {
      m_title = title;
      m_defaultName = defaultName;
      m_extension = extension;
    }

    /// <summary>The path the next dialog answers with, without showing a window; taken once.</summary>
    public static string Answer { get; set; }

    public string Filename { get; private set; }

    public DialogResult ShowDialog()
    {
      if (Answer != null)
      {
        Filename = Answer;
        Answer = null;
        return DialogResult.OK;
      }
      using (var dlg = new System.Windows.Forms.SaveFileDialog { Title = m_title, FileName = m_defaultName, DefaultExt = m_extension })
      {
        DialogResult result = dlg.ShowDialog();
        Filename = dlg.FileName;
        return result;
      }
    }
  }
}
