/*
 * A modal dialog for editing one text: the text fills a multiline box, an optional sentence is
 * shown above it, and pressing OK copies the box into cellText, which the caller reads after
 * ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PRIDAVAN
{
    /// <summary>Editor di una cella del dizionario: la frase, o la sua traduzione in una lingua.</summary>
    public class CellEditor : Form
    {
        /// <summary>
        /// Holds the starting text until OK is clicked; after Cancel or Escape it still holds what
        /// the constructor received.
        /// </summary>
        public string cellText = "";
        private Label labelSentence;
        private TextBox textBoxCell;
        private Button buttonOk;
        private Button buttonCancel;

        public CellEditor(string text) : this(text, null, null)
        {
        }

        public CellEditor(string text, string langName, string sentence)
        {
            Text = string.IsNullOrEmpty(langName) ? Translator.GetDllString(107) : langName;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 220);

            // With no sentence the label gets height 0, so the text box takes the whole area.
            labelSentence = new Label { Text = sentence ?? "", Dock = DockStyle.Top, Height = string.IsNullOrEmpty(sentence) ? 0 : 40, Padding = new Padding(6) };
            textBoxCell = new TextBox { Text = text ?? "", Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            buttonOk = new Button { Text = Translator.GetDllString(120), DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 90 };
            buttonCancel = new Button { Text = Translator.GetDllString(44), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 90 };
            buttonOk.Click += (s, e) => cellText = textBoxCell.Text;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
            buttons.Controls.Add(buttonOk);
            buttons.Controls.Add(buttonCancel);

            // The fill control is added before the docked label and panel, which claim their edges
            // first.
            Controls.Add(textBoxCell);
            Controls.Add(labelSentence);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
            cellText = textBoxCell.Text;
        }
    }
}
