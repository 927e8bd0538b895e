using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Xunit;
using static PRIDAVAN.Tests.Plugin;
using Host = LanlaZa.ApplicationServices.Application;

namespace PRIDAVAN.Tests
{
    /// <summary>The Operations tab of the palette: each button's handler on a drawing of its own.</summary>
    public class PaletteTests
    {
        static void Select(string kind) => Editor.SetImpliedSelection(new[] { Ids[kind] });

        [Fact]
        public void TranslatesSelectedMarkedAndAllThenRemovesFromSelected()
        {
            Open();
            Select("TEXT");
            Raise(Palette, "buttonTMText_Click");
            Assert.Equal("[en] Kitchen", XData("TEXT")["en"]);
            Assert.Empty(XData("MTEXT"));
            Select("MULTILEADER");
            Raise(Palette, "buttonMark_Click");
            Answer(f => Press(f, "Yes"));                                 // the text has its translation already: overwrite
            Raise(Palette, "buttonTranslateMarked_Click");
            Assert.Equal("[en] Door", XData("MULTILEADER")["en"]);
            Assert.Empty(XData("MTEXT"));

            Get<RadioButton>(Palette, "radioNever").Checked = true;
            Raise(Palette, "buttonTAll_Click");
            Assert.Equal(@"[en] Wall 30 cm\P[en] Plaster", XData("MTEXT")["en"]);
            Assert.Equal("[en] Room 1", XData("ATTRIB")["en"]);
            Assert.Equal("[en] Area\u001E[en] Volume", XData("ACAD_TABLE")["en"]);
            Assert.Equal("A", XData("LETTER")["en"]);                     // single letters are left out
            Assert.Equal("Kitchen", Text("TEXT"));                        // auto-show is off
            Assert.Equal("English", Get<ComboBox>(Palette, "comboBoxShow").SelectedItem);

            Select("TEXT");
            Raise(Palette, "buttonRMtext_Click");
            Assert.Empty(XData("TEXT"));
            Assert.Equal("[en] Door", XData("MULTILEADER")["en"]);
        }

        [Fact]
        public void ShowsALanguageAndTheOriginalForAllAndForSelected()
        {
            Open();
            Raise(Palette, "buttonTAll_Click");
            Get<ComboBox>(Palette, "comboBoxShow").SelectedItem = "English";
            Raise(Palette, "buttonShow_Click");
            Assert.Equal(new[] { "[en] Kitchen", "[en] Door", "[en] Room 1" }, new[] { Text("TEXT"), Text("MULTILEADER"), Text("ATTRIB") });
            Raise(Palette, "buttonOriginal_Click");
            Assert.Equal(new[] { "Kitchen", "Door", "Room 1" }, new[] { Text("TEXT"), Text("MULTILEADER"), Text("ATTRIB") });
            Select("TEXT");
            Raise(Palette, "buttonShowSelected_Click");
            Assert.Equal(new[] { "[en] Kitchen", "Door" }, new[] { Text("TEXT"), Text("MULTILEADER") });
            Select("TEXT");
            Raise(Palette, "buttonOriginalSelected_Click");
            Assert.Equal("Kitchen", Text("TEXT"));
        }

        [Theory]
        [InlineData("MTEXT")]
        [InlineData("TEXT")]
        [InlineData("MULTILEADER")]
        [InlineData("ATTRIB")]
        public void EditsTheTranslationOfOnePickedText(string kind)
        {
            Open();
            Edit(kind, "Edited");
            Assert.Equal("Edited", Text(kind));
            Assert.Equal("Edited", XData(kind)["en"]);
        }

        [Fact]
        public void MarksUnmarksAndFiltersTheVisibleTexts()
        {
            Open();
            string[] kinds = { "TEXT", "MTEXT", "ATTRIB" };
            Func<bool[]> visible = () => kinds.Select(kind => Entity(kind).Visible).ToArray();
            Select("TEXT");
            Raise(Palette, "buttonMark_Click");
            Raise(Palette, "buttonShowMark_Click");
            Assert.Equal(new[] { true, false, false }, visible());
            Raise(Palette, "buttonShowUnmark_Click");
            Assert.Equal(new[] { false, true, true }, visible());
            Raise(Palette, "buttonShowAll_Click");
            Assert.Equal(new[] { true, true, true }, visible());
            Raise(Palette, "buttonMarkAll_Click");
            Select("MTEXT");
            Raise(Palette, "buttonUnmark_Click");
            Raise(Palette, "buttonShowMark_Click");
            Assert.Equal(new[] { true, false, true }, visible());
            Raise(Palette, "buttonUnMarkAll_Click");
            Raise(Palette, "buttonShowMark_Click");
            Assert.Equal(new[] { false, false, false }, visible());
        }

        [Fact]
        public void DestinationAndSourceCombosRefuseTheSameLanguage()
        {
            Open();
            ComboBox source = Get<ComboBox>(Palette, "comboBoxSource"), destination = Get<ComboBox>(Palette, "comboBoxDestination");
            destination.SelectedItem = "Deutsch";
            source.SelectedItem = "Italiano";
            string refused = null;
            Answer(f => { refused = f.Text; Press(f, "OK"); });
            destination.SelectedItem = "Italiano";
            Assert.Equal(Translator.GetDllString(151), refused);
            Assert.Equal(new[] { "it", "de", "Deutsch" }, new[] { Plugin.Translator.strSelSourceLang, Plugin.Translator.strSelDestLang, (string)destination.SelectedItem });
            Assert.Contains("DestLang=de", File.ReadAllLines(Path.Combine(Folder, "translator.cfg")));
            Raise(Palette, "buttonTAll_Click");
            Assert.Equal("[de] Kitchen", XData("TEXT")["de"]);
            source.SelectedItem = "auto";
        }

        [Fact]
        public void UsedLanguagesComboShowsEveryLanguageOfTheDrawingAndFollowsTheDocument()
        {
            Open();
            Plugin.Translator.strSelDestLang = "pt";                       // a drawing translated into a language that is not a working one
            Raise(Palette, "buttonTAll_Click");
            Plugin.Translator.strSelDestLang = "en";
            ComboBox show = Get<ComboBox>(Palette, "comboBoxShow");
            Raise(Palette, "comboBoxShow_DropDown");
            show.SelectedItem = "Português";
            Raise(Palette, "buttonShow_Click");
            Assert.Equal("[pt] Kitchen", Text("TEXT"));
            Raise(Palette, "buttonOriginal_Click");
            Select("TEXT");
            Raise(Palette, "buttonShowSelected_Click");
            Assert.Equal(new[] { "[pt] Kitchen", "Door" }, new[] { Text("TEXT"), Text("MULTILEADER") });
            Open();                                                         // document switch: the new drawing has no translations
            Assert.Equal(new[] { "ORIGINAL" }, show.Items.Cast<string>());
        }

        [Fact]
        public void ChoosingWorkingLanguagesWritesLanCodeListAndNeedsOne()
        {
            Open();
            string refused = null;
            Answer(dialog =>
            {
                CheckedListBox list = Get<CheckedListBox>(dialog, "checkedListLanguages");
                for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, false);
                Press(dialog, Translator.GetDllString(43));               // none checked: refused, the dialog stays
                list.SetItemChecked(list.Items.IndexOf("Português"), true);
                list.SetItemChecked(list.Items.IndexOf("Deutsch"), true);
                Press(dialog, Translator.GetDllString(43));
            }, f => { refused = f.Text; Press(f, "OK"); });
            Raise(Palette, "buttonLanguagesSelection_Click");
            Assert.Equal("Translator", refused);
            Assert.Equal(new[] { "de>Deutsch|de", "pt>Português|pt" }, File.ReadAllLines(Path.Combine(Folder, "LanCodeList.txt")));
            Assert.Equal(new[] { "Deutsch", "Português", Translator.GetDllString(126) }, Get<ComboBox>(Palette, "comboBoxDestination").Items.Cast<string>());
            Answer(dialog => Press(dialog, Translator.GetDllString(44)));
            Raise(Palette, "buttonLanguagesSelection2_Click");
            Assert.Equal(2, File.ReadAllLines(Path.Combine(Folder, "LanCodeList.txt")).Length);
        }

        [Theory]
        [InlineData("buttonHelp_Click")]
        [InlineData("buttonHelp2_Click")]
        public void HelpOpensTheTranslatorTopic(string button)
        {
            var console = new StringWriter();
            TextWriter stdout = Console.Out;
            Console.SetOut(console);
            try { Raise(Palette, button); }
            finally { Console.SetOut(stdout); }
            Assert.Contains("Help: " + Path.Combine((string)Host.GetSystemVariable("HELPPREFIX"), "PCAD_ADD.chm") + " (PCAD_Translator)", console.ToString());
        }

        [Theory]
        [InlineData(12, 240)]
        [InlineData(13, 59)]
        [InlineData(11, 95)]
        public void ThemeColoursThePalette(int theme, int red)
        {
            Host.SetSystemVariable("UITHEME", theme);
            Palette.setEvvomexCadTheme();
            Assert.Equal(red, Get<Button>(Palette, "buttonTAll").BackColor.R);
        }
    }
}
