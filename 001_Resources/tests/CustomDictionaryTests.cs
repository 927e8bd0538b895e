using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static PRIDAVAN.Tests.Plugin;

namespace PRIDAVAN.Tests
{
    /// <summary>The custom dictionary, opened with the palette's button (command CUSTOMTRANSLATIONS) over the drawing's texts.</summary>
    public class CustomDictionaryTests
    {
        static DataGridView grid;

        /// <summary>Opens the dictionary from the palette and works it in the first step; the next steps answer the windows it opens.</summary>
        static void Work(Action<CustomDictionaryDlg> work, params Action<Form>[] answers)
        {
            Answer(new Action<Form>[] { f => { grid = Get<DataGridView>(f, "dataGridViewCustomDict"); work((CustomDictionaryDlg)f); } }.Concat(answers).ToArray());
            Raise(Palette, "buttonCustomDictionary_Click");
        }

        static string[] Sentences() => grid.Rows.Cast<DataGridViewRow>().Where(row => row.Visible).Select(row => (string)row.Cells[0].Value).ToArray();

        static void DoubleClick(CustomDictionaryDlg dlg, string sentence, string column) =>
            Raise(dlg, "dataGridViewCustomDict_CellDoubleClick", new DataGridViewCellEventArgs(grid.Columns[column].Index, Row(sentence).Index));

        static DataGridViewRow Row(string sentence) => grid.Rows.Cast<DataGridViewRow>().Last(row => (string)row.Cells[0].Value == sentence);

        /// <summary>The dictionary's file: each sentence, with "|code=translation" for each of its translations.</summary>
        static string[] Saved()
        {
            using (var connection = new SQLiteConnection(Translator.getDatabaseConnectionString()))
            using (var command = new SQLiteCommand("SELECT s.SentenceText || IFNULL('|' || t.id_Language || '=' || t.TranslationText, '') FROM Sentences s " +
                                                   "LEFT JOIN Translations t ON t.id_Sentence = s.ID_Sentence ORDER BY s.ID_Sentence, t.id_Language", connection.OpenAndReturn()))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                var rows = new List<string>();
                while (reader.Read()) rows.Add(reader.GetString(0));
                return rows.ToArray();
            }
        }

        static readonly string[] drawingTexts = { "Kitchen", "Wall 30 cm", "Plaster", "Door", "Room 1", "Area", "Volume" };

        [Theory]
        [InlineData(false, new[] { "Kitchen" })]
        [InlineData(true, new string[0])]
        public void PicksTheDrawingsTextsFiltersAndChoosesColumns(bool caseSensitive, string[] found)
        {
            Open();
            Get<CheckBox>(Palette, "checkBoxCaseSensitive").Checked = caseSensitive;
            string[] picked = null, filtered = null, unfiltered = null, columns = null, loaded = null;
            Work(dlg =>
            {
                Raise(dlg, "buttonPickText_Click");                    // no pick-first selection: the whole drawing
                picked = Sentences();
                Get<TextBox>(dlg, "textBoxFilter").Text = "kitchen";
                filtered = Sentences();
                Raise(dlg, "buttonRemoveFilter_Click");
                unfiltered = Sentences();
                Raise(dlg, "buttonLanguagesSelection_Click");
                columns = grid.Columns.Cast<DataGridViewColumn>().Select(column => column.Name).ToArray();
                loaded = Sentences();
            }, languages =>
            {
                CheckedListBox list = Get<CheckedListBox>(languages, "checkedListLanguages");
                for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, (string)list.Items[i] == "Deutsch");
                Press(languages, Translator.GetDllString(43));
            });
            Assert.Equal(drawingTexts, picked);                       // single letters are left out
            Assert.Equal(found, filtered);
            Assert.Equal(drawingTexts, unfiltered);
            Assert.Equal(new[] { "ColumnSentence", "de" }, columns);
            Assert.Equal(drawingTexts, loaded);
            Assert.Equal(drawingTexts, Saved());
            Assert.Equal(5, File.ReadAllLines(Path.Combine(Folder, "LanCodeList.txt")).Length);   // the dictionary's columns only
        }

        [Fact]
        public void EditsCellsRefusesADuplicateSentenceAndRemovesRows()
        {
            Open();
            string refused = null;
            string[] edited = null, rows = null;
            Work(dlg =>
            {
                Raise(dlg, "buttonPickText_Click");
                Raise(dlg, "buttonAddRow_Click");
                Raise(dlg, "dataGridViewCustomDict_CellDoubleClick", new DataGridViewCellEventArgs(0, grid.Rows.Count - 1));
                DoubleClick(dlg, "Window", "de");
                DoubleClick(dlg, "Window", "it");
                DoubleClick(dlg, "Window", "de");
                edited = Saved();
                DoubleClick(dlg, "Window", "it");
                Raise(dlg, "buttonAddRow_Click");
                Raise(dlg, "dataGridViewCustomDict_CellDoubleClick", new DataGridViewCellEventArgs(0, grid.Rows.Count - 1));
                grid.ClearSelection();
                Row("Door").Selected = Row("Area").Selected = true;
                Raise(dlg, "buttonRemoveRow_Click");
                rows = Sentences();
            }, Type("Window"), Type("Fenster"), Type("Finestra"), Type("Fensterflügel"), Type(""), Type("Kitchen"),
               f => { refused = f.Text; Press(f, "OK"); }, f => Press(f, "Yes"));
            Assert.Equal(drawingTexts.Concat(new[] { "Window|de=Fensterflügel", "Window|it=Finestra" }), edited);
            Assert.Equal(Translator.GetDllString(118), refused);
            Assert.Equal(new[] { "Kitchen", "Wall 30 cm", "Plaster", "Room 1", "Volume", "Window|de=Fensterflügel" }, Saved());
            Assert.Equal(new[] { "Kitchen", "Wall 30 cm", "Plaster", "Room 1", "Volume", "Window", "" }, rows);
        }

        [Fact]
        public void MachineTranslatesExportsImportsAndResets()
        {
            Open();
            string export = Path.Combine(Folder, "Exported.db");
            string[] translated = null, changed = null, imported = null, restored = null;
            Work(dlg =>
            {
                Raise(dlg, "buttonPickText_Click");
                Raise(dlg, "dataGridViewCustomDict_CellMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns["en"].Index, Row("Kitchen").Index, 0, 0,
                                                                                                       new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                ContextMenuStrip menu = ShownMenu();
                menu.Items.Cast<ToolStripItem>().Single(item => item.Text == Translator.GetDllString(121)).PerformClick();
                menu.Close();
                grid.ClearSelection();
                Row("Door").Selected = true;
                Raise(dlg, "buttonTranslateRow_Click");
                translated = Saved();
                LanlaZa.Windows.SaveFileDialog.Answer = export;
                Raise(dlg, "buttonExport_Click");
                DoubleClick(dlg, "Door", "de");
                changed = Saved();
                LanlaZa.Windows.OpenFileDialog.Answer = new[] { export };
                Raise(dlg, "buttonImport_Click");
                imported = Saved();
                Raise(dlg, "buttonRestore_Click");
                restored = Sentences();
            }, Type("Tür"), f => Press(f, "Yes"), f => Press(f, "Yes"));
            string[] door = new[] { "de", "en", "es", "fr", "it" }.Select(code => "Door|" + code + "=[" + code + "] Door").ToArray();
            Assert.Equal(new[] { "Kitchen|en=[en] Kitchen", "Wall 30 cm", "Plaster" }.Concat(door).Concat(drawingTexts.Skip(4)), translated);
            Assert.Contains("Door|de=Tür", changed);
            Assert.Equal(translated, imported);
            Assert.Empty(Saved());
            Assert.Empty(restored);
        }

        /// <summary>The context menu just shown: Mono's tool kit keeps every tool strip in ToolStripManager.</summary>
        static ContextMenuStrip ShownMenu() =>
            ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
                .Select(reference => reference.Target).OfType<ContextMenuStrip>().Last(menu => menu.Visible);
    }
}
