// Stand-in for WPF's PresentationFramework at run time on Mono (not the real product): only the members 004's code reaches, and the
// names the view control's (005) classes need to load.
// No WPF application runs here and there is no user to answer a window: a message goes to the error stream, a file dialog is cancelled.
using System;

namespace System.Windows
{
    public class Application
    {
        public static Application Current => null;
    }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public sealed class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.Error.WriteLine(messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Interop
{
    /// <summary>Only the name: the view control's panel derives from it, so a class holding such a panel loads. No window is hosted here.</summary>
    public abstract class HwndHost
    {
    }
}

namespace Microsoft.Win32
{
    public abstract class CommonDialog
    {
        public bool? ShowDialog() => false;
    }

    public abstract class FileDialog : CommonDialog
    {
        public string Filter { get; set; }
        public int FilterIndex { get; set; } = 1;
        public string FileName { get; set; } = "";
        public string[] FileNames => string.IsNullOrEmpty(FileName) ? new string[0] : new[] { FileName };
        public string DefaultExt { get; set; }
    }

    public sealed class OpenFileDialog : FileDialog
    {
        public bool Multiselect { get; set; }
    }

    public sealed class SaveFileDialog : FileDialog
    {
    }
}
