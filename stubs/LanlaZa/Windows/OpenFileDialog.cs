// Stand-in for LanlaZa.Windows.OpenFileDialog (the CAD host's API); not the real product.
using System.Windows.Forms;

namespace LanlaZa.Windows
{
  /// <summary>The host's open dialog: answers with the paths the host program set (Answer), else asks in a file dialog.</summary>
  public partial class OpenFileDialog
  {
    public enum OpenFileDialogFlags { DefaultIsFolder = 4 }

    readonly string m_title, m_defaultName, m_extension;
    string[] m_filenames = new string[0];

    public OpenFileDialog(string title, string defaultName, string extension, string dialogName, OpenFileDialogFlags flags)
    {
      m_title = title;
      m_defaultName = defaultName;
      m_extension = extension;
    }

    /// <summary>The paths the next dialog answers with, without showing a window; taken once.</summary>
    public static string[] Answer { get; set; }

    public string[] GetFilenames() => m_filenames;

    public DialogResult ShowDialog()
    {
      if (Answer != null)
      {
        m_filenames = Answer;
        Answer = null;
        return DialogResult.OK;
      }
      using (var dlg = new System.Windows.Forms.OpenFileDialog { Title = m_title, FileName = m_defaultName, DefaultExt = m_extension })
      {
        DialogResult result = dlg.ShowDialog();
        m_filenames = dlg.FileNames;
        return result;
      }
    }
  }
}
