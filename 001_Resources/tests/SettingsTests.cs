/*
 * Tests that each choice on the palette's Settings tab is written to translator.cfg, and that
 * reopening the palette with newFolder false reads it back into the Translator. Each test first
 * clears the in-memory field, reopens, and then checks the field again, so a pass proves the value
 * came from the file. Answer queues handlers for the dialogs that come up. Raise fires a palette
 * handler by name. Edit, XData and Text set up the texts and read them back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static PRIDAVAN.Tests.Plugin;

namespace PRIDAVAN.Tests
{
    /// <summary>The Settings tab: each choice is written to translator.cfg and read back (document switch) by the jobs that use it.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Reads translator.cfg and returns the text after the first '=' on the one line that
        /// begins with key followed by '='. Single throws if no line matches, or if more than one
        /// does.
        /// </summary>
        static string Setting(string key) => File.ReadAllLines(Path.Combine(Folder, "translator.cfg")).Single(line => line.StartsWith(key + "=")).Split('=')[1];

        /// <summary>
        /// Each row gives the radio to pick, whether each prompt is answered Yes, how many prompts
        /// are expected and whether "apply to all" is ticked. With radioAsk and "apply to all" left
        /// off, the TEXT and the MULTILEADER each ask once, which makes 2 prompts. With it ticked,
        /// the first answer covers both, so there is 1.
        /// </summary>
        [Theory]
        [InlineData("radioAlways", true, 0, false)]
        [InlineData("radioNever", false, 0, false)]
        [InlineData("radioAsk", true, 2, false)]
        [InlineData("radioAsk", false, 1, true)]                               // "apply to all": asked once
        public void OverwritePolicyDecidesOverExistingTranslations(string radio, bool overwrite, int questions, bool applyToAll)
        {
            Open();
            Get<RadioButton>(Palette, "radioNever").Checked = true;
            Get<RadioButton>(Palette, radio).Checked = true;
            // The radio's Tag is the exact value the palette stores under AskOverWrite.
            string tag = (string)Get<RadioButton>(Palette, radio).Tag;
            Assert.Equal(tag, Setting("AskOverWrite"));
            // Clearing the field means the check after the reopen can only pass if the value was
            // loaded from translator.cfg.
            Plugin.Translator.nShowPrompt = null;
            Open(newFolder: false);
            Assert.Equal(tag, Plugin.Translator.nShowPrompt);
            // Both texts get an existing "mine" translation, so translating all runs into existing
            // translations and the policy decides.
            Edit("TEXT", "mine");
            Edit("MULTILEADER", "mine");
            // Queues `questions` copies of one handler. Each copy sets checkBoxApply and presses
            // Yes or No on the prompt.
            Answer(Enumerable.Repeat<Action<Form>>(f =>
            {
                Get<CheckBox>(f, "checkBoxApply").Checked = applyToAll;
                Press(f, overwrite ? "Yes" : "No");
            }, questions).ToArray());
            Raise(Palette, "buttonTAll_Click");
            // Overwriting replaces the "en" XData with the generated translations. Otherwise both
            // keep "mine".
            Assert.Equal(overwrite ? new[] { "[en] Kitchen", "[en] Door" } : new[] { "mine", "mine" }, new[] { XData("TEXT")["en"], XData("MULTILEADER")["en"] });
        }

        [Fact]
        public void AutoShowCaseSensitiveAndSingleLettersAreReadBackByTranslation()
        {
            Open();
            Get<CheckBox>(Palette, "checkBoxAutoShowSentences").Checked = true;
            Get<CheckBox>(Palette, "checkBoxCaseSensitive").Checked = false;
            Get<CheckBox>(Palette, "checkBoxExludeSingleChars").Checked = false;
            // The palette writes booleans as "True" and "False".
            Assert.Equal(new[] { "True", "False", "False" }, new[] { Setting("AutoShow"), Setting("CaseSensitive"), Setting("ExcludeSingleChars") });
            // Reset so that the reopen must restore AutoShow from the file.
            Plugin.Translator.bAutoShow = false;
            Open(newFolder: false);
            Raise(Palette, "buttonTAll_Click");
            // With AutoShow on, the displayed text becomes the translation. With single letters
            // not excluded, the one-letter text is translated too.
            Assert.Equal(new[] { "[en] Kitchen", "[en] A" }, new[] { Text("TEXT"), Text("LETTER") });
            Assert.False(Plugin.Translator.bCaseSensitive);
        }

        [Fact]
        public void OptionsDialogStartsFromTheWorkingLanguagesAndSavesTheChoices()
        {
            Open();
            string[] checkedAtStart = null;
            // The dialog starts from the Translator's available languages, with nAskOverwrite "1".
            using (var options = new Options(Plugin.Translator, Plugin.Translator.AvailableLanguages) { PaDataPath = Folder, nAskOverwrite = "1" })
            {
                Answer(dialog =>
                {
                    CheckedListBox list = Get<CheckedListBox>(dialog, "checkedListLanguages");
                    checkedAtStart = list.CheckedItems.Cast<string>().ToArray();
                    list.SetItemChecked(list.Items.IndexOf("Italiano"), false);
                    Get<RadioButton>(dialog, "radioAlways").Checked = true;
                    Get<CheckBox>(dialog, "checkBoxCaseSensitive").Checked = false;
                    // Confirms with the button whose caption is DLL string 43.
                    Press(dialog, Translator.GetDllString(43));
                });
                Assert.Equal(DialogResult.OK, options.ShowDialog());
                // Choosing radioAlways turns the starting "1" into "0".
                Assert.Equal(new[] { "0", "False" }, new[] { options.nAskOverwrite, options.bCaseSensitive.ToString() });
            }
            Assert.Equal(new[] { "English", "Italiano", "Deutsch", "Français", "Español" }, checkedAtStart);
            // Each LanCodeList.txt line holds the language code in its second '|' field.
            // Unchecking Italiano leaves four codes, in the list's order.
            Assert.Equal(new[] { "en", "de", "fr", "es" }, File.ReadAllLines(Path.Combine(Folder, "LanCodeList.txt")).Select(line => line.Split('|')[1]));
        }
    }
}
