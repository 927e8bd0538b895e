/*
 * Builds the docked translator palette, a two-tab WinForms control that turns clicks and combo
 * choices into calls on the Translator passed in as MyParent and saves user settings to
 * translator.cfg. The constructor runs a fixed sequence: localize captions, fill the language
 * combos from LanCodeList.txt, apply font, theme and a docked layout, then load settings, and it
 * rebuilds the combos whenever another drawing becomes current. Combos show display names while
 * MyParent receives codes; LangCodeDict and GlobalCodeList values, split at '>' and '|', convert
 * between them. Long operations run between DisableAllControls and EnableAllControls.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using LanlaZa.ApplicationServices;
using LanlaZa.EditorInput;
using LanlaZa.Internal;
using System.ComponentModel;
using PRIDAVAN.Properties;
using Application = LanlaZa.ApplicationServices.Application;

namespace PRIDAVAN
{
    public partial class TranslatorPalette : UserControl
    {

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetFocus")]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// Maps a language code (the second '|' field of a LanCodeList.txt line) to the display
        /// name shown in the combos. BuildCombos replaces it with a fresh dictionary every time, so
        /// entries put here elsewhere do not survive a rebuild; lookups from name back to code scan
        /// its values with FirstOrDefault.
        /// </summary>
        public Dictionary<string, string> LangCodeDict = new Dictionary<string, string>();
        private int calreNoTheme = 1;
        /// <summary>
        /// Holds the last value read from the UITHEME system variable by setEvvomexCadTheme; the
        /// initial 13 is replaced only when that read succeeds.
        /// </summary>
        private int evvomexTheme = 13;
        /// <summary>
        /// Guard for the three radio CheckedChanged handlers: InitializeSettings clears it while
        /// copying MyParent.nShowPrompt into the radios, so loading the stored choice does not
        /// immediately write it back to translator.cfg.
        /// </summary>
        private bool userCheckedChange = true;
        //Titoli
        private const int PALETTE_OPTAB = 61;
        /// <summary>
        /// Numeric ids handed to Translator.GetDllString, mostly from setDialogLanguage, to fetch
        /// each caption and tooltip; a few more ids (62, 87, 106, 149 to 152, 170, 180) appear as
        /// literals at their call sites.
        /// </summary>
        private const int PALETTE_SHOW_GRP = 63;
        private const int PALETTE_MARK_GRP = 64;
        private const int PALETTE_TRANSLATE_GRP = 65;
        private const int PALETTE_EDIT_GRP = 66;
        //Pulsanti
        private const int PALETTE_SHOW_BTN = 67;
        private const int PALETTE_ORI_BTN = 68;
        private const int PALETTE_MARK_BTN = 69;
        private const int PALETTE_UNMARK_BTN = 70;
        private const int PALETTE_SHOWMARK_BTN = 71;
        private const int PALETTE_SHOWALL_BTN = 72;
        private const int PALETTE_TRANSALL_BTN = 73;
        private const int PALETTE_TRANSEL_BTN = 74;
        private const int PALETTE_TRANSREM_BTN = 75;
        private const int PALETTE_EDITMTEXT_BTN = 76;
        private const int PALETTE_EDITTEXT_BTN = 77;
        private const int PALETTE_EDITMLEAD_BTN = 78;
        private const int PALETTE_EDITATT_BTN = 79;
        //Combo
        private const int PALETTE_SOURCELANG_CMB = 80;
        private const int PALETTE_DESTLANG_CMB = 81;
        private const int PALETTE_AUTOTRASL_GRP = 82;
        private const int PALETTE_AUTO_LABEL = 83;
        private const int PALETTE_ALWAYS = 84;
        private const int PALETTE_NEVER = 85;
        private const int PALETTE_ASK = 86;
        //pulsanti
        private const int PALETTE_HELP_CMB = 93;
        private const int PALETTE_LANGUAGES_BTN = 94;
        private const int PALETTE_LANGUAGES_CMB = 95;
        private const int PALETTE_USED_GRP = 100;
        /// <summary>
        /// This string is appended as the last item of comboBoxDestination and compared against the
        /// selection in comboBoxDestination_SelectedIndexChanged, so both places must fetch it with
        /// this same id.
        /// </summary>
        private const int PALETTE_ADDREMOVELANGUAGES = 126;
        private const int PALETTE_MARKALL_BTN = 134;
        private const int PALETTE_UNMARKALL_BTN = 135;
        private const int PALETTE_SHOWUNMARK_BTN = 136;
        private const int PALETTE_TRANSALLMARKED_BTN = 137;
        private const int PALETTE_SHOWSELECTED_BTN = 161;
        private const int PALETTE_ORISELECTED_BTN = 162;

        /// <summary>
        /// Layout tables created at run time by setResizable, not by InitializeComponent, to hold
        /// the re-parented buttons in equal-width columns.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel31;
        private TableLayoutPanel tableLayoutPanel32;
        private TableLayoutPanel tableLayoutPanel4;

        /// <summary>
        /// Static, so shared by every palette instance. BuildCombos fills it from the
        /// ROAMABLEROOTPREFIX system variable, and it is the folder for both LanCodeList.txt and
        /// translator.cfg, so the settings handlers depend on BuildCombos having run first.
        /// </summary>
        private static string PADataPath;
        /// <summary>
        /// Codes of the current choice; the source may be "auto" and the destination "ori" (case
        /// ignored in the checks), and BuildCombos restores the combo selections from these two
        /// fields.
        /// </summary>
        private string CurrentSource;
        private string CurrentDestination;
        private Translator MyParent;
        private ComboBox comboBoxSource;
        private Label labelSource;
        private TabControl tabTraduttore;
        private TabPage tabOperations;
        private GroupBox groupBox4;
        private ComboBox comboBoxShow;
        private Button buttonOriginal;
        private Button buttonRMtext;
        private GroupBox groupBox2;
        private Button buttonEAttribute;
        private Button buttonEMleader;
        private Button buttonEText;
        private Button buttonEMText;
        private GroupBox groupBox1;
        private Button buttonTAll;
        private Button buttonTMText;
        private TabPage tabSettings;
        private Button buttonShow;
        private GroupBox groupTranslation;
        private Label lblAskToDo;
        private RadioButton radioAsk;
        private RadioButton radioNever;
        private RadioButton radioAlways;
        private CheckBox checkBoxAutoShowSentences;
        private ToolTip toolTips;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox3;
        private Button buttonShowAll;
        private Button buttonShowMark;
        private Button buttonUnmark;
        private Button buttonMark;
        private Button buttonLanguagesSelection;
        private Button buttonHelp;
        private Panel panel1;
        private Panel panel2;
        private Button buttonLanguagesSelection2;
        private Button buttonHelp2;
        private Label labelDestination;
        private ComboBox comboBoxDestination;
        private Button buttonCustomDictionary;
        private Button buttonUnMarkAll;
        private Button buttonMarkAll;
        private Button buttonShowUnmark;
        private Button buttonTranslateMarked;
        private Button buttonOriginalSelected;
        private Button buttonShowSelected;
        private CheckBox checkBoxCaseSensitive;
        private CheckBox checkBoxExludeSingleChars;

        public TranslatorPalette(string Source, string Destination, Dictionary<string, string> CurrentLanguageList, Translator ParentObj)
        {
            //Call Windows Forms InitializeComponent
            InitializeComponent();
            // Runs straight after InitializeComponent because it overwrites the designer's
            // captions and tooltips on controls that must already exist.
            setDialogLanguage();

            //Passo i parametri in globale
            CurrentSource = Source;
            CurrentDestination = Destination;
            // BuildCombos below reads MyParent, so the parent has to be stored before the combos
            // are built.
            MyParent = ParentObj;

            //Costruisco le combobox
            BuildCombos();

            // The caption font is applied by setFont only to controls that carry text, so
            // icon-only buttons keep their designer font.
            Font DialogFont = SystemFonts.CaptionFont;
            //Imposto il font regolare alla finestra
            setFont(this, DialogFont);

            //Verifico il tema impostato e setto i colori di conseguenza
            setEvvomexCadTheme();
            //rendo ridimensionabile la palette e setto l'altezzadelle combobox
            setResizable();
            // Called once here and again on every SizeChanged so the drop-down lists are re-capped
            // to the space the resized tab control leaves.
            setComboMaxHeight();
            //se la palette viene ridimensionata, ricalcolo l'altezza massima delle combobox
            SizeChanged += (s, e) => {
                setComboMaxHeight();
            };
            //carico le impostazioni dal file di configurazione
            InitializeSettings();

            // Runs on every document switch. Only when an active document with a database exists
            // and ParentObj.InitSystem() returns zero or more is the destination re-read from
            // ParentObj.strSelDestLang and the combos rebuilt; a negative result leaves the
            // palette as it was.
            Application.DocumentManager.DocumentBecameCurrent += (s, e) =>
            {
                if ((Application.DocumentManager.MdiActiveDocument != null) && (Application.DocumentManager.MdiActiveDocument.Database != null))
                {
                    if(ParentObj.InitSystem() < 0) { return ; }
                    CurrentDestination = ParentObj.strSelDestLang;
                    BuildCombos();
                }
            };
        }

        /// <summary>
        /// Refills the three language combos: source gets "auto" plus every language in
        /// LanCodeList.txt, destination gets every language plus a final add/remove entry, and
        /// comboBoxShow gets "ORIGINAL" plus the languages MyParent.getUsedLanguages(false, true)
        /// reports. Each non-empty line is split at '|' and its first field at '&gt;'; for a line
        /// "a&gt;Alpha|k1" the code "k1" maps to "Alpha", and "Alpha" is what the combos display.
        /// </summary>
        public void BuildCombos()
        {
            comboBoxSource.Items.Clear();
            comboBoxShow.Items.Clear();
            comboBoxDestination.Items.Clear();
            //Creazione della combobox delle lingue presenti nel file di ini
            LangCodeDict = new Dictionary<string, string>();
            PADataPath = (string)Application.GetSystemVariable("ROAMABLEROOTPREFIX");
            comboBoxSource.Items.Add("auto");
            comboBoxShow.Items.Add("ORIGINAL");
            //Costruisco la lista delle lingue che sono state usate
            List<string> InitLangMarked = MyParent.getUsedLanguages(false, true);
            // Any exception in this block, such as a missing LanCodeList.txt or a failing
            // GlobalCodeList lookup, moves control to the catch, which asks MyParent to regenerate
            // the file and repeats the same parsing once; an exception during that retry
            // propagates to the caller.
            try
            {

                foreach (string line in File.ReadLines(Path.Combine(PADataPath, "LanCodeList.txt")))
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        string[] split = line.Split('|');
                        string[] nameParts = split[0].Split('>');
                        // A code that appears twice makes Add throw, which also lands in the catch
                        // below.
                        LangCodeDict.Add(split[1], nameParts[1]);
                        comboBoxSource.Items.Add(nameParts[1]);
                        comboBoxDestination.Items.Add(nameParts[1]);
                    }
                }
                foreach (string tmpCode in InitLangMarked)
                {
                    // GlobalCodeList values use the same line format, so the same two splits give
                    // a used language's display name.
                    string value = MyParent.GlobalCodeList[tmpCode];
                    string[] split = value.Split('|');
                    string[] nameParts = split[0].Split('>');
                    comboBoxShow.Items.Add(nameParts[1]);
                }
            }
            catch
            {
                //Diamo per scontato che il file LancodeList non esista e quindi lo rigeneriamo
                MyParent.regenLanCodeList();
                // Empties everything the failed first pass had added, so the retry does not
                // produce duplicate items or collide with keys already in LangCodeDict.
                comboBoxSource.Items.Clear();
                comboBoxShow.Items.Clear();
                comboBoxDestination.Items.Clear();
                LangCodeDict = new Dictionary<string, string>();

                foreach (string line in File.ReadLines(Path.Combine(PADataPath, "LanCodeList.txt")))
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        string[] split = line.Split('|');
                        string[] nameParts = split[0].Split('>');
                        LangCodeDict.Add(split[1], nameParts[1]);
                        comboBoxSource.Items.Add(nameParts[1]);
                        comboBoxDestination.Items.Add(nameParts[1]);
                    }
                }
                foreach (string tmpCode in InitLangMarked)
                {
                    string value = MyParent.GlobalCodeList[tmpCode];
                    string[] split = value.Split('|');
                    string[] nameParts = split[0].Split('>');
                    comboBoxShow.Items.Add(nameParts[1]);
                }
            }

            ////seleziono nella combo solo lingue e/o opzioni gi presenti
            if (CurrentSource == "auto" || CurrentSource == "AUTO") comboBoxSource.SelectedIndex = (comboBoxSource.Items.IndexOf("auto"));
            else if (LangCodeDict.ContainsKey(CurrentSource)) comboBoxSource.SelectedIndex = comboBoxSource.Items.IndexOf(LangCodeDict[CurrentSource]);

            // A destination of "ori" in any case selects ORIGINAL in comboBoxShow;
            // comboBoxDestination is only touched when it actually holds an ORIGINAL item, hence
            // the -1 check. Setting SelectedIndex raises SelectedIndexChanged, so these selections
            // also run the combo handlers, which update MyParent and may call
            // UpdateCurrentLangFile.
            if (CurrentDestination.ToLower() == "ori")
            {
                comboBoxShow.SelectedIndex = comboBoxShow.Items.IndexOf("ORIGINAL");
                int comboSelPos = comboBoxDestination.Items.IndexOf("ORIGINAL");
                if (comboSelPos != -1)
                {
                    comboBoxDestination.SelectedIndex = comboSelPos;
                }
            }
            else
            {
                // A destination code missing from LangCodeDict leaves both combos without a
                // selection.
                if (LangCodeDict.ContainsKey(CurrentDestination))
                {
                    comboBoxShow.SelectedIndex = comboBoxShow.Items.IndexOf(LangCodeDict[CurrentDestination]);
                    comboBoxDestination.SelectedIndex = comboBoxDestination.Items.IndexOf(LangCodeDict[CurrentDestination]);
                }
            }
            // Appended after the selection is made so it is always the last destination item;
            // choosing it is treated as a command, not as a language.
            comboBoxDestination.Items.Add(Translator.GetDllString(PALETTE_ADDREMOVELANGUAGES));
        }

        /// <summary>
        /// Replaces the captions and tooltips of these controls with the strings fetched by id. Tab
        /// titles get three spaces of padding on each side, which widens the tab headers that
        /// setTabControlBackgroundColor later paints.
        /// </summary>
        private void setDialogLanguage()
        {
            tabOperations.Text = ( "   " + Translator.GetDllString(PALETTE_OPTAB) + "   ");
            tabSettings.Text = ( "   " + (Translator.GetDllString(62)) + "   ");
            groupBox1.Text = Translator.GetDllString(PALETTE_TRANSLATE_GRP);
            groupBox2.Text = Translator.GetDllString(PALETTE_EDIT_GRP);
            groupBox3.Text = Translator.GetDllString(PALETTE_MARK_GRP);
            groupBox4.Text = (Translator.GetDllString(PALETTE_USED_GRP));
            groupTranslation.Text = (Translator.GetDllString(PALETTE_AUTOTRASL_GRP));
            toolTips.SetToolTip(buttonShow, Translator.GetDllString(PALETTE_SHOW_BTN));
            toolTips.SetToolTip(buttonOriginal, Translator.GetDllString(PALETTE_ORI_BTN));
            toolTips.SetToolTip(buttonShowAll, Translator.GetDllString(PALETTE_SHOWALL_BTN));
            toolTips.SetToolTip(buttonShowMark, Translator.GetDllString(PALETTE_SHOWMARK_BTN));
            toolTips.SetToolTip(buttonUnmark, Translator.GetDllString(PALETTE_UNMARK_BTN));
            toolTips.SetToolTip(buttonMark, Translator.GetDllString(PALETTE_MARK_BTN));
            toolTips.SetToolTip(buttonTAll, Translator.GetDllString(PALETTE_TRANSALL_BTN));
            toolTips.SetToolTip(buttonTMText, Translator.GetDllString(PALETTE_TRANSEL_BTN));
            toolTips.SetToolTip(buttonRMtext, Translator.GetDllString(PALETTE_TRANSREM_BTN));
            toolTips.SetToolTip(buttonEMText, Translator.GetDllString(PALETTE_EDITMTEXT_BTN));
            toolTips.SetToolTip(buttonEText, Translator.GetDllString(PALETTE_EDITTEXT_BTN));
            toolTips.SetToolTip(buttonEMleader, Translator.GetDllString(PALETTE_EDITMLEAD_BTN));
            toolTips.SetToolTip(buttonEAttribute, Translator.GetDllString(PALETTE_EDITATT_BTN));
            toolTips.SetToolTip(buttonHelp, Translator.GetDllString(PALETTE_HELP_CMB));
            toolTips.SetToolTip(buttonLanguagesSelection, Translator.GetDllString(PALETTE_LANGUAGES_BTN));
            // Both tabs carry their own help and language buttons, so each of those tooltips is
            // set twice from the same id.
            toolTips.SetToolTip(buttonHelp2, Translator.GetDllString(PALETTE_HELP_CMB));
            toolTips.SetToolTip(buttonLanguagesSelection2, Translator.GetDllString(PALETTE_LANGUAGES_BTN));
            toolTips.SetToolTip(buttonMarkAll, Translator.GetDllString(PALETTE_MARKALL_BTN));
            toolTips.SetToolTip(buttonUnMarkAll, Translator.GetDllString(PALETTE_UNMARKALL_BTN));
            toolTips.SetToolTip(buttonShowUnmark, Translator.GetDllString(PALETTE_SHOWUNMARK_BTN));
            toolTips.SetToolTip(buttonTranslateMarked, Translator.GetDllString(PALETTE_TRANSALLMARKED_BTN));
            toolTips.SetToolTip(buttonShowSelected, Translator.GetDllString(PALETTE_SHOWSELECTED_BTN));
            toolTips.SetToolTip(buttonOriginalSelected, Translator.GetDllString(PALETTE_ORISELECTED_BTN));
            
            labelSource.Text = (Translator.GetDllString(PALETTE_SOURCELANG_CMB));
            labelDestination.Text = (Translator.GetDllString(PALETTE_DESTLANG_CMB));
            radioAlways.Text = (Translator.GetDllString(PALETTE_ALWAYS));
            radioNever.Text = (Translator.GetDllString(PALETTE_NEVER));
            radioAsk.Text = (Translator.GetDllString(PALETTE_ASK));
            checkBoxAutoShowSentences.Text = ( Translator.GetDllString(87));
            checkBoxCaseSensitive.Text = (Translator.GetDllString(170));
            checkBoxExludeSingleChars.Text = (Translator.GetDllString(180));
            lblAskToDo.Text = (Translator.GetDllString(PALETTE_AUTO_LABEL));
            buttonCustomDictionary.Text = (Translator.GetDllString(106));
        }

        /// <summary>
        /// Copies MyParent's current flags into the settings tab. The checkbox assignments are not
        /// guarded, so a value that differs from the control's state fires its CheckedChanged
        /// handler, which stores the same value back into MyParent and writes it to translator.cfg;
        /// that needs PADataPath, set earlier by BuildCombos.
        /// </summary>
        public void InitializeSettings()
        {
            checkBoxAutoShowSentences.Checked = MyParent.bAutoShow;
            checkBoxCaseSensitive.Checked = MyParent.bCaseSensitive;
            checkBoxExludeSingleChars.Checked = MyParent.bExcludeSingleChars;

            // With the guard off, each radio is checked only when its Tag equals nShowPrompt; for
            // example nShowPrompt "1" checks radioNever (Tag "1") and clears the other two, and a
            // value matching no Tag leaves all three cleared.
            userCheckedChange = false;
            radioAsk.Checked = (radioAsk.Tag.ToString() == MyParent.nShowPrompt);
            radioNever.Checked = (radioNever.Tag.ToString() == MyParent.nShowPrompt);
            radioAlways.Checked = (radioAlways.Tag.ToString() == MyParent.nShowPrompt);
            userCheckedChange = true;
        }

        /// <summary>
        /// Walks the control tree depth first, giving the font to labels, buttons, text boxes,
        /// combos, tab pages, group boxes and tab controls whose Text is non-empty. Children are
        /// visited whatever the parent's type, so controls nested in panels are reached too.
        /// </summary>
        private void setFont(Control parentControl, Font font)
        {
            foreach (Control control in parentControl.Controls)
            {
                if (control is Label || control is Button || control is TextBox || control is ComboBox || control is TabPage || control is GroupBox || control is TabControl)
                {
                    // Imposta il font per il controllo solo se ha un testo associato
                    if (!string.IsNullOrEmpty(control.Text))
                    {
                        control.Font = font;
                    }
                }

                if (control.HasChildren)
                {
                    // Richiama il metodo ricorsivamente per tutti i controlli figli
                    setFont(control, font);
                }
            }
        }

        /// <summary>
        /// Reads UITHEME and recolors the whole palette for the values 11, 12 and 13; any other
        /// value, or a failed read, keeps the designer colors and images. Values 11 and 13 pair a
        /// white foreground with the dk_ image set, 12 pairs black text with the plain set, and
        /// each themed branch also moves both language labels to the back of their parents'
        /// z-order.
        /// </summary>
        public void setEvvomexCadTheme()
        {
            //Recupero il tema attualmente impostato
            try
            {
                // The unboxing cast needs the variable to come back as an int; an exception from
                // the read or the cast returns early and leaves the designer look.
                evvomexTheme = (int)Application.GetSystemVariable("UITHEME");
            }
            catch { return; }

            switch (evvomexTheme)
            {
                case 11: //Lite
                    // The third color is the accent: here (80, 80, 80) becomes the button borders,
                    // group-box frames and unselected tab headers, while (95, 95, 95) fills
                    // backgrounds.
                    this.setColor(this, Color.FromArgb(95, 95, 95), Color.White, Color.FromArgb(80, 80, 80));
                    setLightImages();
                    labelSource.SendToBack();
                    labelDestination.SendToBack();
                    break;
                case 12: //Dark
                    this.setColor(this, Color.FromArgb(240, 240, 240), Color.Black, Color.FromArgb(220, 220, 220));
                    setDarkImages();
                    labelSource.SendToBack();
                    labelDestination.SendToBack();
                    break;
                case 13: // Dark 2         
                    this.setColor(this, Color.FromArgb(59, 68, 83), Color.White, Color.FromArgb(34, 41, 51));
                    setLightImages();
                    labelSource.SendToBack();
                    labelDestination.SendToBack();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Recursively sets every descendant's BackColor and ForeColor, then specializes by type:
        /// buttons turn flat with a 2-pixel border in backColor2, group boxes get a painted frame
        /// in backColor2, and tab controls switch to button appearance with owner-drawn headers.
        /// The colors are captured by the attached handlers at call time.
        /// </summary>
        private void setColor(Control parentControl, Color backColor1, Color foreColor, Color backColor2)
        {
            foreach (Control control in parentControl.Controls)
            {
                control.BackColor = backColor1;
                control.ForeColor = foreColor;

                if (control is Button)
                {
                    Button button = (Button)control;
                    button.FlatStyle = FlatStyle.Flat;
                    button.FlatAppearance.BorderColor = backColor2;
                    button.FlatAppearance.BorderSize = 2;
                }
                else if (control is GroupBox)
                {
                    setGroupBoxBorderColor((GroupBox)control, backColor2);
                }
                else if (control is TabControl)
                {
                    TabControl tabControl = (TabControl)control;
                    tabControl.Appearance = TabAppearance.Buttons;
                    setTabControlBackgroundColor(tabControl, backColor1, backColor2, foreColor);
                }

                if (control.HasChildren)
                {
                    setColor(control, backColor1, foreColor, backColor2);
                }
            }
        }
        /// <summary>
        /// Adds a Paint handler that draws a one-pixel frame in borderColor. The frame starts 8
        /// pixels below the top, and its top edge leaves a gap for the caption: with a 60-pixel
        /// caption the line runs from Left to Left+6 and resumes at Left+64. The right and bottom
        /// edges are drawn one pixel inside the client area so they stay visible.
        /// </summary>
        private void setGroupBoxBorderColor(GroupBox groupBox, Color borderColor)
        {
            groupBox.Paint += (sender, e) =>
            {
                Rectangle rect = groupBox.ClientRectangle;
                rect.Y = rect.Y + 8;
                rect.Height = rect.Height - 9;


                // The caption is measured with the box's own font on each paint, so a new caption
                // text or font moves the gap with it.
                int textWidth = TextRenderer.MeasureText(groupBox.Text, groupBox.Font).Width;

                using (Pen borderPen = new Pen(borderColor))
                {
                    e.Graphics.DrawLine(borderPen, rect.Left, rect.Top, rect.Left + 6, rect.Top); // Bordo sinistro del titolo
                    e.Graphics.DrawLine(borderPen, rect.Left + 4 + textWidth, rect.Top, rect.Right - 1, rect.Top); // Bordo destro del titolo
                    e.Graphics.DrawLine(borderPen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1); // Bordo inferiore
                    e.Graphics.DrawLine(borderPen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1); // Bordo sinistro
                    e.Graphics.DrawLine(borderPen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1); // Bordo destro
                }
            };
        }
        /// <summary>
        /// Assigns the dk_ variant of each palette icon; both help buttons share one image, as do
        /// both language buttons.
        /// </summary>
        private void setLightImages()
        {
            buttonTMText.Image = Resources.dk_AddTranslation;
            buttonTAll.Image = Resources.dk_lg_translate_all;
            buttonRMtext.Image = Resources.dk_RemoveTranslation;
            buttonShow.Image = Resources.dk_lg_translate_show;
            buttonOriginal.Image = Resources.dk_lg_translate_ori;
            buttonMark.Image = Resources.dk_MakeTranslatable;
            buttonUnmark.Image = Resources.dk_MakeNotTranslatable;
            buttonShowMark.Image = Resources.dk_ShowTranslatable;
            buttonShowAll.Image = Resources.dk_ShowAll;
            buttonEMText.Image = Resources.dk_lg_translate_mtext;
            buttonEText.Image = Resources.dk_lg_translate_text;
            buttonEMleader.Image = Resources.dk_lg_translate_mleader;
            buttonEAttribute.Image = Resources.dk_lg_translate_attribute;
            buttonTranslateMarked.Image = Resources.dk_lg_translateallmarked;
            buttonShowSelected.Image = Resources.dk_lg_showselected;
            buttonOriginalSelected.Image = Resources.dk_lg_oriselected;
            buttonMarkAll.Image = Resources.dk_lg_markall;
            buttonUnMarkAll.Image = Resources.dk_lg_unmarkall;
            buttonShowUnmark.Image = Resources.dk_lg_shownottranslatable;
            buttonHelp.Image = Resources.dk_lg_tradhelp;
            buttonHelp2.Image = Resources.dk_lg_tradhelp;
            buttonLanguagesSelection.Image = Resources.dk_lg_tradlanguages;
            buttonLanguagesSelection2.Image = Resources.dk_lg_tradlanguages;
        }
        /// <summary>
        /// Mirror of setLightImages with the plain resource names; a button added to one list needs
        /// a matching line in the other so that every theme sets its image.
        /// </summary>
        private void setDarkImages()
        {
            buttonTMText.Image = Resources.AddTranslation;
            buttonTAll.Image = Resources.lg_translate_all;
            buttonRMtext.Image = Resources.RemoveTranslation;
            buttonShow.Image = Resources.lg_translate_show;
            buttonOriginal.Image = Resources.lg_translate_ori;
            buttonMark.Image = Resources.MakeTranslatable;
            buttonUnmark.Image = Resources.MakeNotTranslatable;
            buttonShowMark.Image = Resources.ShowTranslatable;
            buttonShowAll.Image = Resources.ShowAll;
            buttonEMText.Image = Resources.lg_translate_mtext;
            buttonEText.Image = Resources.lg_translate_text;
            buttonEMleader.Image = Resources.lg_translate_mleader;
            buttonEAttribute.Image = Resources.lg_translate_attribute;
            buttonTranslateMarked.Image = Resources.lg_translateallmarked;
            buttonShowSelected.Image = Resources.lg_showselected;
            buttonOriginalSelected.Image = Resources.lg_oriselected;
            buttonMarkAll.Image = Resources.lg_markall;
            buttonUnMarkAll.Image = Resources.lg_unmarkall;
            buttonShowUnmark.Image = Resources.lg_shownottranslatable;
            buttonHelp.Image = Resources.lg_tradhelp;
            buttonHelp2.Image = Resources.lg_tradhelp;
            buttonLanguagesSelection.Image = Resources.lg_tradlanguages;
            buttonLanguagesSelection2.Image = Resources.lg_tradlanguages;
        }
        /// <summary>
        /// Switches the tab control to OwnerDrawFixed so the DrawItem handler paints each header:
        /// it fills the rectangle from GetTabRect with backgroundColor for the selected tab and
        /// backgroundColor2 for the others, then draws the page text in foreColor.
        /// </summary>
        private void setTabControlBackgroundColor(TabControl tabControl, Color backgroundColor, Color backgroundColor2, Color foreColor)
        {
            tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControl.DrawItem += (sender, e) =>
            {
                Rectangle tabRect = tabControl.GetTabRect(e.Index);
                Color currentBackground;

                if (e.Index == tabControl.SelectedIndex)
                {
                    currentBackground = backgroundColor; // Colore per il tab selezionato
                }
                else
                {
                    currentBackground = backgroundColor2; // Colore per i tab non selezionati
                }

                // Disegna lo sfondo del tab
                using (SolidBrush brush = new SolidBrush(currentBackground))
                {
                    e.Graphics.FillRectangle(brush, tabRect);
                }

                // Disegna il testo del tab
                tabRect.Y += 2;
                TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, e.Font, tabRect, foreColor, TextFormatFlags.Default);
            };
        }

        /// <summary>
        /// Caps each drop-down at the smaller of the room below the combo inside tabTraduttore,
        /// less a 50-pixel margin, and the height of all its items. Example: tab height 575 and
        /// comboBoxShow at Y 23 give 575 - 23 - 50 = 502, while ten 15-pixel items give 150, so the
        /// list opens 150 pixels tall. Location.Y is measured in the combo's own parent, not in the
        /// tab control.
        /// </summary>
        private void setComboMaxHeight() 
        {
            int tmpHeight = tabTraduttore.Size.Height - comboBoxShow.Location.Y-50;
            comboBoxShow.DropDownHeight = Math.Min(tmpHeight, comboBoxShow.Items.Count * comboBoxShow.ItemHeight);
            tmpHeight = tabTraduttore.Size.Height - comboBoxSource.Location.Y-50;
            comboBoxSource.DropDownHeight = Math.Min(tmpHeight, comboBoxSource.Items.Count * comboBoxSource.ItemHeight);
            tmpHeight = tabTraduttore.Size.Height - comboBoxDestination.Location.Y-50;
            comboBoxDestination.DropDownHeight = Math.Min(tmpHeight, comboBoxDestination.Items.Count * comboBoxDestination.ItemHeight);
        }
        
        /// <summary>
        /// Turns the designer's fixed-position layout into a docked one so the palette stretches
        /// with its host: each operations group docks to the top, and its buttons move into a
        /// TableLayoutPanel whose percentage columns share the width. Docked siblings are laid out
        /// starting from the highest child index, so the SetChildIndex calls set the visual order
        /// from top to bottom: groupBox1 (index 3), then groupBox4, groupBox2 and groupBox3.
        /// </summary>
        private void setResizable() 
        {
            // Filling the host and the tab control makes the palette follow the host's size, which
            // raises the SizeChanged that re-caps the drop-downs.
            Dock = DockStyle.Fill;
            tabTraduttore.Dock = DockStyle.Fill;
            tabOperations.Controls.Add(groupBox1);
            tabOperations.Controls.Add(groupBox4);
            tabOperations.Controls.Add(groupBox2);
            tabOperations.Controls.Add(groupBox3);
            tabOperations.Controls.SetChildIndex(groupBox3, 0);
            tabOperations.Controls.SetChildIndex(groupBox2, 1);
            tabOperations.Controls.SetChildIndex(groupBox4, 2);
            tabOperations.Controls.SetChildIndex(groupBox1, 3);
            groupBox3.Dock = DockStyle.Top;
            groupBox2.Dock = DockStyle.Top;
            groupBox4.Dock = DockStyle.Top;
            groupBox1.Dock = DockStyle.Top;
            // The row is the button height plus 20 pixels, 64 for the 44-pixel designer buttons.
            // The group's designer children are cleared and re-added, and because labelDestination
            // is added last it docks above comboBoxDestination, which docks above the button row.
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1.Height = this.buttonTAll.Height+20;
            tableLayoutPanel1.Dock = DockStyle.Top; 
            groupBox1.Controls.Clear();
            tableLayoutPanel1.Controls.Add(this.buttonTAll, 0, 0);
            tableLayoutPanel1.Controls.Add(this.buttonTranslateMarked, 1, 0);
            tableLayoutPanel1.Controls.Add(this.buttonTMText, 2, 0);
            tableLayoutPanel1.Controls.Add(this.buttonRMtext, 3, 0);
            comboBoxDestination.Dock = DockStyle.Top;
            labelDestination.Dock = DockStyle.Top; ;
            buttonTAll.Dock = DockStyle.Fill;
            buttonTranslateMarked.Dock = DockStyle.Fill;
            buttonTMText.Dock = DockStyle.Fill;
            buttonRMtext.Dock = DockStyle.Fill;
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Controls.Add(comboBoxDestination);
            groupBox1.Controls.Add(labelDestination);
            // Four 25% columns: with a 200-pixel-wide table each button cell gets 50 pixels.
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));


            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            // The show row is 44 + 15 = 59 pixels and sits below comboBoxShow, since the combo is
            // added after the table and so docks first.
            tableLayoutPanel4.Height = this.buttonShow.Height + 15;
            tableLayoutPanel4.Dock = DockStyle.Top;
            groupBox4.Controls.Clear();
            tableLayoutPanel4.Controls.Add(this.buttonShow, 0, 0);
            tableLayoutPanel4.Controls.Add(this.buttonShowSelected, 1, 0);
            tableLayoutPanel4.Controls.Add(this.buttonOriginal, 2, 0);
            tableLayoutPanel4.Controls.Add(this.buttonOriginalSelected, 3, 0);
            comboBoxShow.Dock = DockStyle.Top;
            buttonShow.Dock = DockStyle.Fill;
            buttonShowSelected.Dock = DockStyle.Fill;
            buttonOriginal.Dock = DockStyle.Fill;
            buttonOriginalSelected.Dock = DockStyle.Fill;
            groupBox4.Controls.Add(tableLayoutPanel4);
            groupBox4.Controls.Add(comboBoxShow);
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));

            // This table fills groupBox2 instead of taking a set height, so the edit buttons size
            // to the group's designer height.
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel2.Dock = DockStyle.Fill;
            groupBox2.Controls.Clear();
            tableLayoutPanel2.Controls.Add(this.buttonEMText, 0, 0);
            tableLayoutPanel2.Controls.Add(this.buttonEText, 1, 0);
            tableLayoutPanel2.Controls.Add(this.buttonEMleader, 2, 0);
            tableLayoutPanel2.Controls.Add(this.buttonEAttribute, 3, 0);
            buttonEMText.Dock = DockStyle.Fill;
            buttonEText.Dock = DockStyle.Fill;
            buttonEMleader.Dock = DockStyle.Fill;
            buttonEAttribute.Dock = DockStyle.Fill;
            groupBox2.Controls.Add(tableLayoutPanel2);
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));

            // groupBox3 gets a two-row table at 50% each: the first row holds the four mark
            // buttons in 25% columns, the second the three show buttons in 33% columns.
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel31 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel31.Dock = DockStyle.Fill;
            tableLayoutPanel32 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel32.Dock = DockStyle.Fill;
            groupBox3.Controls.Clear();
            tableLayoutPanel31.Controls.Add(this.buttonMark, 0, 0);
            tableLayoutPanel31.Controls.Add(this.buttonUnmark, 1, 0);
            tableLayoutPanel31.Controls.Add(this.buttonMarkAll, 2, 0);
            tableLayoutPanel31.Controls.Add(this.buttonUnMarkAll, 3, 0);
            buttonMark.Dock = DockStyle.Fill;
            buttonUnmark.Dock = DockStyle.Fill;
            buttonMarkAll.Dock = DockStyle.Fill;
            buttonUnMarkAll.Dock = DockStyle.Fill;
            tableLayoutPanel31.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel31.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel31.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel31.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));

            tableLayoutPanel32.Controls.Add(this.buttonShowMark, 0, 0);
            tableLayoutPanel32.Controls.Add(this.buttonShowUnmark, 1, 0);
            tableLayoutPanel32.Controls.Add(this.buttonShowAll, 2, 0);
            buttonShowMark.Dock = DockStyle.Fill;
            buttonShowUnmark.Dock = DockStyle.Fill;
            buttonShowAll.Dock = DockStyle.Fill;
            tableLayoutPanel32.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            tableLayoutPanel32.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            tableLayoutPanel32.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            
            tableLayoutPanel3.Controls.Add(this.tableLayoutPanel31, 0, 0);
            tableLayoutPanel3.Controls.Add(this.tableLayoutPanel32, 0, 1);
            groupBox3.Controls.Add(tableLayoutPanel3);
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            
            // panel1 docks to the bottom of the operations tab with help on the left and language
            // selection on the right.
            panel1.Margin = new Padding(0, 5, 0, 0);
            panel1.Dock = DockStyle.Bottom;
            panel1.Controls.Add(buttonHelp);
            panel1.Controls.Add(buttonLanguagesSelection);
            buttonHelp.Dock = DockStyle.Left;
            buttonLanguagesSelection.Dock = DockStyle.Right;
            // Three spacer panels, 40, 30 and 30 pixels tall, whose only job is to open vertical
            // gaps between the docked settings controls.
            Panel panelCustomDic = new Panel();
            Panel panelRadio = new Panel();
            Panel panelCheckSentences = new Panel();
            panelCustomDic.Height = 40;
            panelRadio.Height = 30;
            panelCheckSentences.Height = 30;

            tabSettings.Controls.Add(labelSource);
            tabSettings.Controls.Add(comboBoxSource);
            tabSettings.Controls.Add(panelCustomDic);
            tabSettings.Controls.Add(groupTranslation);
            tabSettings.Controls.Add(panelRadio);
            tabSettings.Controls.Add(buttonCustomDictionary);
            tabSettings.Controls.Add(panelCheckSentences);
            tabSettings.Controls.Add(checkBoxAutoShowSentences);
            tabSettings.Controls.Add(checkBoxCaseSensitive);
            tabSettings.Controls.Add(checkBoxExludeSingleChars);
            // Same ordering rule: labelSource (9) docks topmost, then comboBoxSource, the 40-pixel
            // gap, the overwrite group, a gap, the custom dictionary button, a gap, and finally
            // the case-sensitive, auto-show and single-character checkboxes.
            tabSettings.Controls.SetChildIndex(checkBoxExludeSingleChars, 0);
            tabSettings.Controls.SetChildIndex(checkBoxAutoShowSentences, 1);
            tabSettings.Controls.SetChildIndex(checkBoxCaseSensitive, 2);
            tabSettings.Controls.SetChildIndex(panelCheckSentences, 3);
            tabSettings.Controls.SetChildIndex(buttonCustomDictionary, 4);
            tabSettings.Controls.SetChildIndex(panelRadio, 5);
            tabSettings.Controls.SetChildIndex(groupTranslation, 6);
            tabSettings.Controls.SetChildIndex(panelCustomDic, 7);
            tabSettings.Controls.SetChildIndex(comboBoxSource, 8);
            tabSettings.Controls.SetChildIndex(labelSource, 9);
            checkBoxExludeSingleChars.Dock = DockStyle.Top;
            checkBoxAutoShowSentences.Dock = DockStyle.Top;
            checkBoxCaseSensitive.Dock = DockStyle.Top;
            panelCheckSentences.Dock = DockStyle.Top;
            buttonCustomDictionary.Dock = DockStyle.Top;
            panelRadio.Dock = DockStyle.Top;
            groupTranslation.Dock = DockStyle.Top;
            panelCustomDic.Dock = DockStyle.Top;
            comboBoxSource.Dock = DockStyle.Top;
            labelSource.Dock = DockStyle.Top;

            panel2.Dock = DockStyle.Bottom;
            // BringToFront gives panel2 index 0, so it is docked after every top-docked settings
            // control and keeps the bottom strip.
            panel2.BringToFront();
            panel2.Controls.Add(buttonHelp2);
            buttonHelp2.BringToFront();
            panel2.Controls.Add(buttonLanguagesSelection2);
            buttonLanguagesSelection2.BringToFront();
            buttonHelp2.Dock = DockStyle.Left;
            buttonLanguagesSelection2.Dock = DockStyle.Right;
        }


        /*************************************************************************
                                EVENTI APPLICAZIONE
        *************************************************************************/
        #region Eventi
        private void buttonTMText_Click(object sender, EventArgs e)
        {
            // Translates the current selection. With auto-show on, results are shown only for the
            // ObjectIds SetTranslationToSelected returned, or for the whole drawing when it
            // returned null or an empty array. The destination's display name is then added to
            // comboBoxShow if missing, re-capping the drop-down, and selected so the show buttons
            // act on it at once.
            DisableAllControls();
            ObjectId[] tmpList = MyParent.SetTranslationToSelected();
            ////Se selezionato, mostro le traduzioni
            if (MyParent.bAutoShow)
            {
                if(tmpList != null && tmpList.Length!=0) MyParent.ShowTranslationsInLang("", false, tmpList);
                else MyParent.ShowTranslationsInLang("", false);
            }
            //Aggiungo la lingua di destinazione alla combobox di origini se non presente
            if (LangCodeDict.ContainsKey(MyParent.strSelDestLang))
            {
                // Runs only when LangCodeDict knows the destination code; the display name comes
                // from GlobalCodeList with the usual splits, e.g. "a>Alpha|k1" yields "Alpha".
                string value = MyParent.GlobalCodeList[MyParent.strSelDestLang];
                string[] split = value.Split('|');
                string[] nameParts = split[0].Split('>');
                if (!comboBoxShow.Items.Contains(nameParts[1]))
                {
                    comboBoxShow.Items.Add(nameParts[1]);
                    setComboMaxHeight();
                }
                comboBoxShow.SelectedItem = nameParts[1];
            }
            EnableAllControls();

            // The same "^C" sequence is passed to Utils.SendInputEvents at the end of many drawing
            // actions in this region.
            Utils.SendInputEvents(new string[] { "^C" });
        }
        /// <summary>
        /// Disables every interactive control on both tabs except the two help buttons;
        /// EnableAllControls turns the identical set back on, so the two lists must stay in step or
        /// a control stays disabled after an operation.
        /// </summary>
        private void DisableAllControls()
        {
            //Traduci tab
            comboBoxDestination.Enabled = false;
            buttonTAll.Enabled = false;
            buttonTranslateMarked.Enabled = false;
            buttonTMText.Enabled = false;
            buttonRMtext.Enabled = false;
            //Mostra tab
            comboBoxShow.Enabled = false;
            buttonShow.Enabled = false;
            buttonOriginal.Enabled = false;
            //modifica tab
            buttonEAttribute.Enabled = false;
            buttonEMleader.Enabled = false;
            buttonEMText.Enabled = false;
            buttonEText.Enabled = false;
            //Modalita tab
            buttonMark.Enabled = false;
            buttonUnmark.Enabled = false;
            buttonMarkAll.Enabled = false;
            buttonUnMarkAll.Enabled = false;
            buttonShowMark.Enabled = false;
            buttonShowUnmark.Enabled = false;
            buttonShowAll.Enabled = false;
            //impostazioni tab
            comboBoxSource.Enabled = false;
            radioAlways.Enabled = false;
            radioNever.Enabled = false;
            radioAsk.Enabled = false;
            buttonCustomDictionary.Enabled = false;
            checkBoxAutoShowSentences.Enabled = false;
            checkBoxCaseSensitive.Enabled = false;
            checkBoxExludeSingleChars.Enabled = false;
            buttonLanguagesSelection.Enabled = false;
            buttonLanguagesSelection2.Enabled = false;
            buttonShowSelected.Enabled = false;
            buttonOriginalSelected.Enabled = false;
        }
        private void EnableAllControls(){
            //Traduci tab
            comboBoxDestination.Enabled = true;
            buttonTAll.Enabled = true;
            buttonTranslateMarked.Enabled = true;
            buttonTMText.Enabled = true;
            buttonRMtext.Enabled = true;
            //Mostra tab
            comboBoxShow.Enabled = true;
            buttonShow.Enabled = true;
            buttonOriginal.Enabled = true;
            //modifica tab
            buttonEAttribute.Enabled = true;
            buttonEMleader.Enabled = true;
            buttonEMText.Enabled = true;
            buttonEText.Enabled = true;
            //Modalita tab
            buttonMark.Enabled = true;
            buttonUnmark.Enabled = true;
            buttonMarkAll.Enabled = true;
            buttonUnMarkAll.Enabled = true;
            buttonShowMark.Enabled = true;
            buttonShowUnmark.Enabled = true;
            buttonShowAll.Enabled = true;
            //impostazioni tab
            comboBoxSource.Enabled = true;
            radioAlways.Enabled = true;
            radioNever.Enabled = true;
            radioAsk.Enabled = true;
            buttonCustomDictionary.Enabled = true;
            checkBoxAutoShowSentences.Enabled = true;
            checkBoxExludeSingleChars.Enabled = true;
            checkBoxCaseSensitive.Enabled = true;
            buttonLanguagesSelection.Enabled = true;
            buttonLanguagesSelection2.Enabled = true;
            buttonShowSelected.Enabled = true;
            buttonOriginalSelected.Enabled = true;
        }

        /// <summary>
        /// Marks every entity with MarkEntity(true) before TranslateAll, which is the only
        /// difference from buttonTranslateMarked_Click; auto-show for the whole drawing and the
        /// comboBoxShow sync follow the same steps.
        /// </summary>
        private void buttonTAll_Click(object sender, EventArgs e)
        {
            DisableAllControls();
            MyParent.MarkEntity(true);
            MyParent.TranslateAll(null);
            if (MyParent.bAutoShow) MyParent.ShowTranslationsInLang("", false, null);
            //Aggiungo la lingua di destinazione alla combobox ti origini se non presente
            if (LangCodeDict.ContainsKey(MyParent.strSelDestLang))
            {
                string value = MyParent.GlobalCodeList[MyParent.strSelDestLang];
                string[] split = value.Split('|');
                string[] nameParts = split[0].Split('>');
                if (!comboBoxShow.Items.Contains(nameParts[1]))
                {
                    comboBoxShow.Items.Add(nameParts[1]);
                    setComboMaxHeight();
                }
                comboBoxShow.SelectedItem = nameParts[1];
            }

            EnableAllControls();
            Utils.SendInputEvents(new string[] { "^C" });
        }

        /// <summary>
        /// Unlike the translate buttons, removal neither disables the palette nor refreshes
        /// comboBoxShow.
        /// </summary>
        private void buttonRMtext_Click(object sender, EventArgs e)
        {
            MyParent.RemoveTranslationFromSelected();
            Utils.SendInputEvents(new string[] { "^C" });
        }
                        

        /// <summary>
        /// Each edit button passes an entity type name and an upper-cased resource prompt to
        /// EditEntityTranslation; block attributes go through EditBlockAttrTranslation instead.
        /// </summary>
        private void buttonEMText_Click(object sender, EventArgs e)
        {
            MyParent.EditEntityTranslation("MTEXT", Resources.TRANSLATION_EDIT_MTEXT.ToUpper());
            Utils.SendInputEvents(new string[] { "^C" });
        }

        private void buttonEText_Click(object sender, EventArgs e)
        {
            MyParent.EditEntityTranslation("TEXT", Resources.TRANSLATION_EDIT_TEXT.ToUpper());
            Utils.SendInputEvents(new string[] { "^C" });
        }

        private void buttonEMleader_Click(object sender, EventArgs e)
        {
            MyParent.EditEntityTranslation("MULTILEADER", Resources.TRANSLATION_EDIT_MLEADER.ToUpper());
            Utils.SendInputEvents(new string[] { "^C" });
        }

        private void buttonEAttribute_Click(object sender, EventArgs e)
        {
            MyParent.EditBlockAttrTranslation();
            Utils.SendInputEvents(new string[] { "^C" });
        }
        /// <summary>
        /// Turns the name in comboBoxShow back into a code: "ORIGINAL" becomes "ORI", anything else
        /// the GlobalCodeList key whose value's name part matches. When no value matches,
        /// FirstOrDefault yields a default pair, and that pair's Key is what gets passed on. Focus
        /// moves to the main window first.
        /// </summary>
        private void buttonShow_Click(object sender, EventArgs e)
        {
            Application.MainWindow.Focus();
            if (comboBoxShow.SelectedItem != null)
            {
                MyParent.ShowTranslationsInLang(comboBoxShow.SelectedItem.ToString() == "ORIGINAL" ? "ORI" : MyParent.GlobalCodeList.FirstOrDefault(x => x.Value.Split('|')[0].Split('>')[1] == comboBoxShow.SelectedItem.ToString()).Key, true, null);
            }
            else
            {
                // With nothing selected the combo text is cleared and nothing is shown.
                comboBoxShow.Text = "";
            }
        }

        private void buttonOriginal_Click(object sender, EventArgs e)
        {
            MyParent.ShowTranslationsInLang("ORI", true, null);
        }

        /// <summary>
        /// Converts the chosen item into a destination code and stores it in
        /// MyParent.strSelDestLang and CurrentDestination. A null selection, or an item reading
        /// "ori" in any case, keeps the code "ORI" and skips UpdateCurrentLangFile.
        /// </summary>
        private void comboBoxDestination_SelectedIndexChanged(object sender, EventArgs e)
        {
            string langCode = "ORI";
            if (comboBoxDestination.SelectedItem != null) { 
                // The add/remove entry acts as a command: it clicks buttonLanguagesSelection, puts
                // the selection back on CurrentDestination when that code is known, and returns
                // without storing anything.
                if (comboBoxDestination.SelectedItem.ToString() == Translator.GetDllString(PALETTE_ADDREMOVELANGUAGES))
                {
                    buttonLanguagesSelection.PerformClick();
                    if (LangCodeDict.ContainsKey(CurrentDestination))
                    {
                        // Setting SelectedIndex here raises this handler again for the restored
                        // language, which then takes the normal path.
                        comboBoxDestination.SelectedIndex = comboBoxDestination.Items.IndexOf(LangCodeDict[CurrentDestination]);
                    }
                    return;
                }
                if (comboBoxDestination.SelectedItem.ToString().ToLower() != "ori")
                {
                    // Reverse lookup by display name; if two codes shared a name, the first one in
                    // the dictionary's enumeration order would be taken.
                    langCode = LangCodeDict.FirstOrDefault(x => x.Value == comboBoxDestination.SelectedItem.ToString()).Key;
                    // richiamo funzione in src che apre i dialog file di lingua
                    MyParent.UpdateCurrentLangFile(langCode);
                }
            }
            
            // Source and destination may not share a code: the clash is shown with strings 149 and
            // 151, and BuildCombos reloads the selections from CurrentSource and
            // CurrentDestination, which still hold the previous choice.
            if (langCode == MyParent.strSelSourceLang)
            {
                MessageBox.Show(string.Format(Translator.GetDllString(149), langCode), Translator.GetDllString(151));
                BuildCombos();
            }
            else{
                MyParent.strSelDestLang = langCode;
                CurrentDestination = langCode;
            }
            
        }

        /// <summary>
        /// Same pattern for the source: "auto" in any case is stored as "auto" without calling
        /// UpdateCurrentLangFile, other names are mapped back to codes through LangCodeDict, and a
        /// code equal to the destination is rejected with strings 150 and 152 followed by a
        /// rebuild.
        /// </summary>
        private void comboBoxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            string langCode = "auto";
            if (comboBoxSource.SelectedItem.ToString().ToLower() != "auto")
            {
                langCode = LangCodeDict.FirstOrDefault(x => x.Value == comboBoxSource.SelectedItem.ToString()).Key;
                // richiamo funzione in src che apre i dialog file di lingua
                MyParent.UpdateCurrentLangFile(langCode);
            }

            if (langCode == MyParent.strSelDestLang)
            {
                MessageBox.Show(string.Format(Translator.GetDllString(150), langCode), Translator.GetDllString(152));
                BuildCombos();
            }else
            {               
                MyParent.strSelSourceLang = langCode;
                CurrentSource = langCode;
            }
        }

        /// <summary>
        /// Radio tags carry the stored values: radioAlways "0", radioNever "1", radioAsk "2". When
        /// the guard allows it, the tag goes to MyParent.nShowPrompt and to key AskOverWrite in
        /// section Translator of translator.cfg under PADataPath.
        /// </summary>
        private void radioAsk_CheckedChanged(object sender, EventArgs e)
        {
            if (userCheckedChange)
            {
                MyParent.nShowPrompt = radioAsk.Tag.ToString();
                // A new IniFile is built from PADataPath on every change.
                global::Translator.IniFile iniFile = new global::Translator.IniFile(Path.Combine(PADataPath, "translator.cfg"));
                iniFile.Write("AskOverWrite", radioAsk.Tag.ToString(), "Translator");
            }
        }

        /// <summary>
        /// Same steps as radioAsk_CheckedChanged, storing "1".
        /// </summary>
        private void radioNever_CheckedChanged(object sender, EventArgs e)
        {
            if (userCheckedChange)
            {
                MyParent.nShowPrompt = radioNever.Tag.ToString();
                global::Translator.IniFile iniFile = new global::Translator.IniFile(Path.Combine(PADataPath, "translator.cfg"));
                iniFile.Write("AskOverWrite", radioNever.Tag.ToString(), "Translator");
            }
        }

        /// <summary>
        /// Same steps as radioAsk_CheckedChanged, storing "0".
        /// </summary>
        private void radioAlways_CheckedChanged(object sender, EventArgs e)
        {
            if (userCheckedChange)
            {
                MyParent.nShowPrompt = radioAlways.Tag.ToString();
                global::Translator.IniFile iniFile = new global::Translator.IniFile(Path.Combine(PADataPath, "translator.cfg"));
                iniFile.Write("AskOverWrite", radioAlways.Tag.ToString(), "Translator");
            }
        }

        /// <summary>
        /// Not guarded, so InitializeSettings also reaches it. Stores the flag in
        /// MyParent.bAutoShow, which the translate buttons read, and writes "True" or "False"
        /// (bool.ToString) under AutoShow.
        /// </summary>
        private void checkBoxAutoShowSentences_CheckedChanged(object sender, EventArgs e)
        {
            MyParent.bAutoShow = checkBoxAutoShowSentences.Checked;
            global::Translator.IniFile iniFile = new global::Translator.IniFile(Path.Combine(PADataPath, "translator.cfg"));
            iniFile.Write("AutoShow", checkBoxAutoShowSentences.Checked.ToString(), "Translator");
        }

        /// <summary>
        /// Single-target marking uses MarkEntity(false) and UnmarkEntity(false); the mark-all
        /// buttons and buttonTAll_Click pass true.
        /// </summary>
        private void buttonMark_Click(object sender, EventArgs e)
        {
            MyParent.MarkEntity(false);
            Utils.SendInputEvents(new string[] { "^C" });
        }

        private void buttonUnmark_Click(object sender, EventArgs e)
        {
            MyParent.UnmarkEntity(false);
            Utils.SendInputEvents(new string[] { "^C" });
        }

        /// <summary>
        /// Both filtered show buttons call UnHideTr before their filter; buttonShowAll_Click calls
        /// only UnHideTr.
        /// </summary>
        private void buttonShowMark_Click(object sender, EventArgs e)
        {
            MyParent.UnHideTr();
            MyParent.ShowTranslatable();
        }

        private void buttonShowAll_Click(object sender, EventArgs e)
        {
            MyParent.UnHideTr();
        }

        /// <summary>
        /// Opens the help file named here inside the folder given by the HELPPREFIX system
        /// variable, at the given topic; a null variable returns without any message.
        /// buttonHelp2_Click repeats this for the settings tab.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            String myHelpPrefix = (String)Application.GetSystemVariable("HELPPREFIX");

            if (myHelpPrefix == null) return;

            String helpPath = Path.Combine(myHelpPrefix, "PCAD_ADD.chm");
            Application.InvokeHelp(helpPath, "PCAD_Translator");
        }

        /// <summary>
        /// Shows OptionsLanguages over the current code-to-name map; only on OK does MyParent
        /// rebuild AvailableLanguages and the combos get refilled and re-capped. BuildCombos then
        /// replaces LangCodeDict with a dictionary read fresh from LanCodeList.txt.
        /// </summary>
        private void buttonLanguagesSelection_Click(object sender, EventArgs e)
        {
            OptionsLanguages dialog = new OptionsLanguages(LangCodeDict);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                //Ricarico la nuova lista delle lingue presenti
                MyParent.AvailableLanguages = MyParent.BuildLangCodeList();
                LangCodeDict = MyParent.AvailableLanguages;
                BuildCombos();
                setComboMaxHeight();
            }
        }

        private void buttonHelp2_Click(object sender, EventArgs e)
        {
            String myHelpPrefix = (String)Application.GetSystemVariable("HELPPREFIX");

            if (myHelpPrefix == null) return;

            String helpPath = Path.Combine(myHelpPrefix, "PCAD_ADD.chm");
            Application.InvokeHelp(helpPath, "PCAD_Translator");
        }

        /// <summary>
        /// Twin of buttonLanguagesSelection_Click for the settings tab.
        /// </summary>
        private void buttonLanguagesSelection2_Click(object sender, EventArgs e)
        {
            OptionsLanguages dialog = new OptionsLanguages(LangCodeDict);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                //Ricarico la nuova lista delle lingue presenti
                MyParent.AvailableLanguages = MyParent.BuildLangCodeList();
                LangCodeDict = MyParent.AvailableLanguages;
                BuildCombos();
                setComboMaxHeight();
            }
        }

        private void buttonShowUnmark_Click(object sender, EventArgs e)
        {
            MyParent.UnHideTr();
            MyParent.ShowNotTranslatable();
        }

        /// <summary>
        /// Mark-all and unmark-all neither disable the palette nor send "^C".
        /// </summary>
        private void buttonMarkAll_Click(object sender, EventArgs e)
        {
            MyParent.MarkEntity(true);
        }

        private void buttonUnMarkAll_Click(object sender, EventArgs e)
        {
            MyParent.UnmarkEntity(true);
        }

        /// <summary>
        /// Public switches for just the three translate buttons; EnableAllControls also turns these
        /// on, so a later translate operation re-enables them.
        /// </summary>
        public void DisableTranslatorButtons()
        {
            buttonTAll.Enabled = false;
            buttonTranslateMarked.Enabled = false;
            buttonTMText.Enabled = false;
        }

        public void EnableTranslatorButtons()
        {
            buttonTAll.Enabled = true;
            buttonTranslateMarked.Enabled = true;
            buttonTMText.Enabled = true;
        }

        /// <summary>
        /// Moves focus to the main window, then queues the _CUSTOMTRANSLATIONS command string,
        /// trailing space included, on the active document.
        /// </summary>
        private void buttonCustomDictionary_Click(object sender, EventArgs e)
        {
            Application.MainWindow.Focus();
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_CUSTOMTRANSLATIONS ", false, false, true);
        }

        /// <summary>
        /// Calls TranslateAll without the MarkEntity(true) step that buttonTAll_Click runs first;
        /// the rest of the sequence is the same.
        /// </summary>
        private void buttonTranslateMarked_Click(object sender, EventArgs e)
        {
            DisableAllControls();
            MyParent.TranslateAll(null);
            if (MyParent.bAutoShow) MyParent.ShowTranslationsInLang("", false, null);
            //Aggiungo la lingua di destinazione alla combobox ti origini se non presente
            if (LangCodeDict.ContainsKey(MyParent.strSelDestLang))
            {
                string value = MyParent.GlobalCodeList[MyParent.strSelDestLang];
                string[] split = value.Split('|');
                string[] nameParts = split[0].Split('>');
                if (!comboBoxShow.Items.Contains(nameParts[1]))
                {
                    comboBoxShow.Items.Add(nameParts[1]);
                    setComboMaxHeight();
                }
                comboBoxShow.SelectedItem = nameParts[1];
            }

            EnableAllControls();
            Utils.SendInputEvents(new string[] { "^C" });
        }

        /// <summary>
        /// Maps the comboBoxShow name to a code as buttonShow_Click does, but applies it to the
        /// selection: "ORI" is passed with true, a found code with false, and an unmatched name
        /// (null key) shows nothing.
        /// </summary>
        private void buttonShowSelected_Click(object sender, EventArgs e)
        {
            Application.MainWindow.Focus();
            if (comboBoxShow.SelectedItem != null)
            {
                string toShow = "";
                // The conditional assigns toShow in each branch, and opt receives that same value.
                string opt = comboBoxShow.SelectedItem.ToString() == "ORIGINAL" ? toShow = "ORI" : toShow = MyParent.GlobalCodeList.FirstOrDefault(x => x.Value.Split('|')[0].Split('>')[1] == comboBoxShow.SelectedItem.ToString()).Key;
                if (opt == "ORI") { MyParent.ShowTranslationsInLangForSelected(opt, true); }
                else if(opt != null) { MyParent.ShowTranslationsInLangForSelected(opt, false); }
            }
            else
            {
                comboBoxShow.Text = "";
            }
            Utils.SendInputEvents(new string[] { "^C" });
        }

        /// <summary>
        /// Shows original text for the selection only, using the same true flag that
        /// buttonShowSelected_Click passes for "ORI".
        /// </summary>
        private void buttonOriginalSelected_Click(object sender, EventArgs e)
        {
            Application.MainWindow.Focus();
            MyParent.ShowTranslationsInLangForSelected("ORI", true);
            Utils.SendInputEvents(new string[] { "^C" });
        }

        /// <summary>
        /// Refreshes comboBoxShow just before it opens: each language getUsedLanguages now reports
        /// is added when absent, nothing is ever removed, and the drop-down height is recomputed
        /// for the new item count.
        /// </summary>
        private void comboBoxShow_DropDown(object sender, EventArgs e)
        {
            //Costruisco la lista delle lingue che sono state usate
            List<string> InitLangMarked = MyParent.getUsedLanguages(false, true);
            foreach (string tmpCode in InitLangMarked)
            {
                string value = MyParent.GlobalCodeList[tmpCode];
                string[] split = value.Split('|');
                string[] nameParts = split[0].Split('>');
                if (!comboBoxShow.Items.Contains(nameParts[1]))
                {
                    comboBoxShow.Items.Add(nameParts[1]);
                }
            }
            setComboMaxHeight();
        }

        /// <summary>
        /// Not guarded, like the auto-show box; stores the flag in MyParent.bCaseSensitive and
        /// writes it under CaseSensitive.
        /// </summary>
        private void checkBoxCaseSensitive_CheckedChanged(object sender, EventArgs e)
        {
            MyParent.bCaseSensitive = checkBoxCaseSensitive.Checked;
            global::Translator.IniFile iniFile = new global::Translator.IniFile(Path.Combine(PADataPath, "translator.cfg"));
            iniFile.Write("CaseSensitive", checkBoxCaseSensitive.Checked.ToString(), "Translator");
        }

        /// <summary>
        /// Not guarded either; stores the flag in MyParent.bExcludeSingleChars and writes it under
        /// ExcludeSingleChars.
        /// </summary>
        private void checkBoxExludeSingleChars_CheckedChanged(object sender, EventArgs e)
        {
            MyParent.bExcludeSingleChars = checkBoxExludeSingleChars.Checked;
            global::Translator.IniFile iniFile = new global::Translator.IniFile(Path.Combine(PADataPath, "translator.cfg"));
            iniFile.Write("ExcludeSingleChars", checkBoxExludeSingleChars.Checked.ToString(), "Translator");
        }
        #endregion Eventi

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the components container, which owns toolTips, before the base UserControl
        /// disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with fixed pixel positions and Italian default texts: setDialogLanguage
        /// later replaces the captions and tooltips, setResizable re-parents and docks most
        /// controls, and the theme methods swap images. The radio tags "0", "1" and "2" set here
        /// are the values the settings code reads and stores, and the '1'-suffixed images stay in
        /// place only when no theme branch runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBoxSource = new System.Windows.Forms.ComboBox();
            this.labelSource = new System.Windows.Forms.Label();
            this.tabTraduttore = new System.Windows.Forms.TabControl();
            this.tabOperations = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonUnMarkAll = new System.Windows.Forms.Button();
            this.buttonMarkAll = new System.Windows.Forms.Button();
            this.buttonShowUnmark = new System.Windows.Forms.Button();
            this.buttonShowAll = new System.Windows.Forms.Button();
            this.buttonShowMark = new System.Windows.Forms.Button();
            this.buttonUnmark = new System.Windows.Forms.Button();
            this.buttonMark = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonOriginalSelected = new System.Windows.Forms.Button();
            this.buttonShowSelected = new System.Windows.Forms.Button();
            this.buttonShow = new System.Windows.Forms.Button();
            this.comboBoxShow = new System.Windows.Forms.ComboBox();
            this.buttonOriginal = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonTranslateMarked = new System.Windows.Forms.Button();
            this.labelDestination = new System.Windows.Forms.Label();
            this.comboBoxDestination = new System.Windows.Forms.ComboBox();
            this.buttonTAll = new System.Windows.Forms.Button();
            this.buttonTMText = new System.Windows.Forms.Button();
            this.buttonRMtext = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonEAttribute = new System.Windows.Forms.Button();
            this.buttonEMleader = new System.Windows.Forms.Button();
            this.buttonEText = new System.Windows.Forms.Button();
            this.buttonEMText = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonLanguagesSelection = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.checkBoxExludeSingleChars = new System.Windows.Forms.CheckBox();
            this.checkBoxCaseSensitive = new System.Windows.Forms.CheckBox();
            this.buttonCustomDictionary = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonHelp2 = new System.Windows.Forms.Button();
            this.buttonLanguagesSelection2 = new System.Windows.Forms.Button();
            this.groupTranslation = new System.Windows.Forms.GroupBox();
            this.lblAskToDo = new System.Windows.Forms.Label();
            this.radioAsk = new System.Windows.Forms.RadioButton();
            this.radioNever = new System.Windows.Forms.RadioButton();
            this.radioAlways = new System.Windows.Forms.RadioButton();
            this.checkBoxAutoShowSentences = new System.Windows.Forms.CheckBox();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.tabTraduttore.SuspendLayout();
            this.tabOperations.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupTranslation.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSource.FormattingEnabled = true;
            this.comboBoxSource.Location = new System.Drawing.Point(9, 28);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Size = new System.Drawing.Size(226, 21);
            this.comboBoxSource.TabIndex = 1;
            this.comboBoxSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxSource_SelectedIndexChanged);
            // 
            // labelSource
            // 
            this.labelSource.AutoSize = true;
            this.labelSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSource.Location = new System.Drawing.Point(6, 12);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(98, 13);
            this.labelSource.TabIndex = 3;
            this.labelSource.Text = "Lingua sorgente";
            // 
            // tabTraduttore
            // 
            this.tabTraduttore.Controls.Add(this.tabOperations);
            this.tabTraduttore.Controls.Add(this.tabSettings);
            this.tabTraduttore.Location = new System.Drawing.Point(0, 0);
            this.tabTraduttore.Name = "tabTraduttore";
            this.tabTraduttore.SelectedIndex = 0;
            this.tabTraduttore.Size = new System.Drawing.Size(249, 575);
            this.tabTraduttore.TabIndex = 5;
            // 
            // tabOperations
            // 
            this.tabOperations.AutoScroll = true;
            this.tabOperations.Controls.Add(this.groupBox3);
            this.tabOperations.Controls.Add(this.groupBox4);
            this.tabOperations.Controls.Add(this.groupBox1);
            this.tabOperations.Controls.Add(this.groupBox2);
            this.tabOperations.Controls.Add(this.panel1);
            this.tabOperations.Location = new System.Drawing.Point(4, 22);
            this.tabOperations.Name = "tabOperations";
            this.tabOperations.Padding = new System.Windows.Forms.Padding(3);
            this.tabOperations.Size = new System.Drawing.Size(241, 549);
            this.tabOperations.TabIndex = 0;
            this.tabOperations.Text = "Operazioni";
            this.tabOperations.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonUnMarkAll);
            this.groupBox3.Controls.Add(this.buttonMarkAll);
            this.groupBox3.Controls.Add(this.buttonShowUnmark);
            this.groupBox3.Controls.Add(this.buttonShowAll);
            this.groupBox3.Controls.Add(this.buttonShowMark);
            this.groupBox3.Controls.Add(this.buttonUnmark);
            this.groupBox3.Controls.Add(this.buttonMark);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(6, 337);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(223, 136);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Marcatura elementi";
            // 
            // buttonUnMarkAll
            // 
            this.buttonUnMarkAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUnMarkAll.Image = global::PRIDAVAN.Properties.Resources.lg_unmarkall;
            this.buttonUnMarkAll.Location = new System.Drawing.Point(163, 23);
            this.buttonUnMarkAll.Name = "buttonUnMarkAll";
            this.buttonUnMarkAll.Size = new System.Drawing.Size(44, 44);
            this.buttonUnMarkAll.TabIndex = 18;
            this.buttonUnMarkAll.UseVisualStyleBackColor = true;
            this.buttonUnMarkAll.Click += new System.EventHandler(this.buttonUnMarkAll_Click);
            // 
            // buttonMarkAll
            // 
            this.buttonMarkAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMarkAll.Image = global::PRIDAVAN.Properties.Resources.lg_markall;
            this.buttonMarkAll.Location = new System.Drawing.Point(113, 23);
            this.buttonMarkAll.Name = "buttonMarkAll";
            this.buttonMarkAll.Size = new System.Drawing.Size(44, 44);
            this.buttonMarkAll.TabIndex = 17;
            this.buttonMarkAll.UseVisualStyleBackColor = true;
            this.buttonMarkAll.Click += new System.EventHandler(this.buttonMarkAll_Click);
            // 
            // buttonShowUnmark
            // 
            this.buttonShowUnmark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShowUnmark.Image = global::PRIDAVAN.Properties.Resources.lg_shownottranslatable;
            this.buttonShowUnmark.Location = new System.Drawing.Point(80, 80);
            this.buttonShowUnmark.Name = "buttonShowUnmark";
            this.buttonShowUnmark.Size = new System.Drawing.Size(61, 44);
            this.buttonShowUnmark.TabIndex = 20;
            this.buttonShowUnmark.UseVisualStyleBackColor = true;
            this.buttonShowUnmark.Click += new System.EventHandler(this.buttonShowUnmark_Click);
            // 
            // buttonShowAll
            // 
            this.buttonShowAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShowAll.Image = global::PRIDAVAN.Properties.Resources.ShowAll;
            this.buttonShowAll.Location = new System.Drawing.Point(147, 80);
            this.buttonShowAll.Name = "buttonShowAll";
            this.buttonShowAll.Size = new System.Drawing.Size(61, 44);
            this.buttonShowAll.TabIndex = 21;
            this.toolTips.SetToolTip(this.buttonShowAll, "Mostra tutto");
            this.buttonShowAll.UseVisualStyleBackColor = true;
            this.buttonShowAll.Click += new System.EventHandler(this.buttonShowAll_Click);
            // 
            // buttonShowMark
            // 
            this.buttonShowMark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShowMark.Image = global::PRIDAVAN.Properties.Resources.ShowTranslatable;
            this.buttonShowMark.Location = new System.Drawing.Point(13, 80);
            this.buttonShowMark.Name = "buttonShowMark";
            this.buttonShowMark.Size = new System.Drawing.Size(61, 44);
            this.buttonShowMark.TabIndex = 19;
            this.toolTips.SetToolTip(this.buttonShowMark, "Mostra Traducibili");
            this.buttonShowMark.UseVisualStyleBackColor = true;
            this.buttonShowMark.Click += new System.EventHandler(this.buttonShowMark_Click);
            // 
            // buttonUnmark
            // 
            this.buttonUnmark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUnmark.Image = global::PRIDAVAN.Properties.Resources.MakeNotTranslatable;
            this.buttonUnmark.Location = new System.Drawing.Point(63, 23);
            this.buttonUnmark.Name = "buttonUnmark";
            this.buttonUnmark.Size = new System.Drawing.Size(44, 44);
            this.buttonUnmark.TabIndex = 16;
            this.toolTips.SetToolTip(this.buttonUnmark, "Rimuovi Marcatura");
            this.buttonUnmark.UseVisualStyleBackColor = true;
            this.buttonUnmark.Click += new System.EventHandler(this.buttonUnmark_Click);
            // 
            // buttonMark
            // 
            this.buttonMark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMark.Image = global::PRIDAVAN.Properties.Resources.MakeTranslatable;
            this.buttonMark.Location = new System.Drawing.Point(14, 23);
            this.buttonMark.Name = "buttonMark";
            this.buttonMark.Size = new System.Drawing.Size(44, 44);
            this.buttonMark.TabIndex = 15;
            this.toolTips.SetToolTip(this.buttonMark, "Marca come Traducibile");
            this.buttonMark.UseVisualStyleBackColor = true;
            this.buttonMark.Click += new System.EventHandler(this.buttonMark_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonOriginalSelected);
            this.groupBox4.Controls.Add(this.buttonShowSelected);
            this.groupBox4.Controls.Add(this.buttonShow);
            this.groupBox4.Controls.Add(this.comboBoxShow);
            this.groupBox4.Controls.Add(this.buttonOriginal);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(6, 144);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(223, 107);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Lingue utilizzate";
            // 
            // buttonOriginalSelected
            // 
            this.buttonOriginalSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOriginalSelected.Image = global::PRIDAVAN.Properties.Resources.lg_oriselected;
            this.buttonOriginalSelected.Location = new System.Drawing.Point(161, 50);
            this.buttonOriginalSelected.Name = "buttonOriginalSelected";
            this.buttonOriginalSelected.Size = new System.Drawing.Size(44, 44);
            this.buttonOriginalSelected.TabIndex = 10;
            this.toolTips.SetToolTip(this.buttonOriginalSelected, "Mostra i testi originali");
            this.buttonOriginalSelected.UseVisualStyleBackColor = true;
            this.buttonOriginalSelected.Click += new System.EventHandler(this.buttonOriginalSelected_Click);
            // 
            // buttonShowSelected
            // 
            this.buttonShowSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShowSelected.Image = global::PRIDAVAN.Properties.Resources.lg_showselected;
            this.buttonShowSelected.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonShowSelected.Location = new System.Drawing.Point(64, 50);
            this.buttonShowSelected.Name = "buttonShowSelected";
            this.buttonShowSelected.Size = new System.Drawing.Size(45, 44);
            this.buttonShowSelected.TabIndex = 8;
            this.toolTips.SetToolTip(this.buttonShowSelected, "Mostra le traduzioni per la lingua selezionata");
            this.buttonShowSelected.UseVisualStyleBackColor = true;
            this.buttonShowSelected.Click += new System.EventHandler(this.buttonShowSelected_Click);
            // 
            // buttonShow
            // 
            this.buttonShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonShow.Image = global::PRIDAVAN.Properties.Resources.lg_translate_show;
            this.buttonShow.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonShow.Location = new System.Drawing.Point(13, 50);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(45, 44);
            this.buttonShow.TabIndex = 7;
            this.toolTips.SetToolTip(this.buttonShow, "Mostra le traduzioni per la lingua selezionata");
            this.buttonShow.UseVisualStyleBackColor = true;
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // comboBoxShow
            // 
            this.comboBoxShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxShow.FormattingEnabled = true;
            this.comboBoxShow.Location = new System.Drawing.Point(13, 23);
            this.comboBoxShow.Name = "comboBoxShow";
            this.comboBoxShow.Size = new System.Drawing.Size(194, 21);
            this.comboBoxShow.TabIndex = 6;
            this.comboBoxShow.DropDown += new System.EventHandler(this.comboBoxShow_DropDown);
            // 
            // buttonOriginal
            // 
            this.buttonOriginal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOriginal.Image = global::PRIDAVAN.Properties.Resources.lg_translate_ori;
            this.buttonOriginal.Location = new System.Drawing.Point(113, 50);
            this.buttonOriginal.Name = "buttonOriginal";
            this.buttonOriginal.Size = new System.Drawing.Size(44, 44);
            this.buttonOriginal.TabIndex = 9;
            this.toolTips.SetToolTip(this.buttonOriginal, "Mostra i testi originali");
            this.buttonOriginal.UseVisualStyleBackColor = true;
            this.buttonOriginal.Click += new System.EventHandler(this.buttonOriginal_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonTranslateMarked);
            this.groupBox1.Controls.Add(this.labelDestination);
            this.groupBox1.Controls.Add(this.comboBoxDestination);
            this.groupBox1.Controls.Add(this.buttonTAll);
            this.groupBox1.Controls.Add(this.buttonTMText);
            this.groupBox1.Controls.Add(this.buttonRMtext);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(223, 132);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Traduci";
            // 
            // buttonTranslateMarked
            // 
            this.buttonTranslateMarked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTranslateMarked.Image = global::PRIDAVAN.Properties.Resources.lg_translateallmarked;
            this.buttonTranslateMarked.Location = new System.Drawing.Point(63, 74);
            this.buttonTranslateMarked.Name = "buttonTranslateMarked";
            this.buttonTranslateMarked.Size = new System.Drawing.Size(44, 44);
            this.buttonTranslateMarked.TabIndex = 3;
            this.toolTips.SetToolTip(this.buttonTranslateMarked, "Traduci tutti gli elementi del disegno");
            this.buttonTranslateMarked.UseVisualStyleBackColor = true;
            this.buttonTranslateMarked.Click += new System.EventHandler(this.buttonTranslateMarked_Click);
            // 
            // labelDestination
            // 
            this.labelDestination.AutoSize = true;
            this.labelDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDestination.Location = new System.Drawing.Point(11, 25);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Size = new System.Drawing.Size(134, 13);
            this.labelDestination.TabIndex = 6;
            this.labelDestination.Text = "Lingua di destinazione";
            // 
            // comboBoxDestination
            // 
            this.comboBoxDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDestination.FormattingEnabled = true;
            this.comboBoxDestination.Location = new System.Drawing.Point(13, 41);
            this.comboBoxDestination.Name = "comboBoxDestination";
            this.comboBoxDestination.Size = new System.Drawing.Size(194, 21);
            this.comboBoxDestination.TabIndex = 1;
            this.comboBoxDestination.SelectedIndexChanged += new System.EventHandler(this.comboBoxDestination_SelectedIndexChanged);
            // 
            // buttonTAll
            // 
            this.buttonTAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTAll.Image = global::PRIDAVAN.Properties.Resources.lg_translate_all;
            this.buttonTAll.Location = new System.Drawing.Point(13, 74);
            this.buttonTAll.Name = "buttonTAll";
            this.buttonTAll.Size = new System.Drawing.Size(44, 44);
            this.buttonTAll.TabIndex = 2;
            this.toolTips.SetToolTip(this.buttonTAll, "Traduci tutti gli elementi del disegno");
            this.buttonTAll.UseVisualStyleBackColor = true;
            this.buttonTAll.Click += new System.EventHandler(this.buttonTAll_Click);
            // 
            // buttonTMText
            // 
            this.buttonTMText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTMText.Image = global::PRIDAVAN.Properties.Resources.AddTranslation;
            this.buttonTMText.Location = new System.Drawing.Point(111, 74);
            this.buttonTMText.Name = "buttonTMText";
            this.buttonTMText.Size = new System.Drawing.Size(44, 44);
            this.buttonTMText.TabIndex = 4;
            this.toolTips.SetToolTip(this.buttonTMText, "Traduci elementi selezionati");
            this.buttonTMText.UseVisualStyleBackColor = true;
            this.buttonTMText.Click += new System.EventHandler(this.buttonTMText_Click);
            // 
            // buttonRMtext
            // 
            this.buttonRMtext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRMtext.Image = global::PRIDAVAN.Properties.Resources.RemoveTranslation;
            this.buttonRMtext.Location = new System.Drawing.Point(161, 74);
            this.buttonRMtext.Name = "buttonRMtext";
            this.buttonRMtext.Size = new System.Drawing.Size(44, 44);
            this.buttonRMtext.TabIndex = 5;
            this.toolTips.SetToolTip(this.buttonRMtext, "Rimuovi la traduzione dai selezionati");
            this.buttonRMtext.UseVisualStyleBackColor = true;
            this.buttonRMtext.Click += new System.EventHandler(this.buttonRMtext_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonEAttribute);
            this.groupBox2.Controls.Add(this.buttonEMleader);
            this.groupBox2.Controls.Add(this.buttonEText);
            this.groupBox2.Controls.Add(this.buttonEMText);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(6, 257);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(223, 74);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Modifica traduzione di...";
            // 
            // buttonEAttribute
            // 
            this.buttonEAttribute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEAttribute.Image = global::PRIDAVAN.Properties.Resources.lg_translate_attribute1;
            this.buttonEAttribute.Location = new System.Drawing.Point(163, 19);
            this.buttonEAttribute.Name = "buttonEAttribute";
            this.buttonEAttribute.Size = new System.Drawing.Size(44, 44);
            this.buttonEAttribute.TabIndex = 14;
            this.toolTips.SetToolTip(this.buttonEAttribute, "Modifica un attributo");
            this.buttonEAttribute.UseVisualStyleBackColor = true;
            this.buttonEAttribute.Click += new System.EventHandler(this.buttonEAttribute_Click);
            // 
            // buttonEMleader
            // 
            this.buttonEMleader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEMleader.Image = global::PRIDAVAN.Properties.Resources.lg_translate_mleader;
            this.buttonEMleader.Location = new System.Drawing.Point(113, 19);
            this.buttonEMleader.Name = "buttonEMleader";
            this.buttonEMleader.Size = new System.Drawing.Size(44, 44);
            this.buttonEMleader.TabIndex = 13;
            this.toolTips.SetToolTip(this.buttonEMleader, "Modifica una MultiDirettrice");
            this.buttonEMleader.UseVisualStyleBackColor = true;
            this.buttonEMleader.Click += new System.EventHandler(this.buttonEMleader_Click);
            // 
            // buttonEText
            // 
            this.buttonEText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEText.Image = global::PRIDAVAN.Properties.Resources.lg_translate_text1;
            this.buttonEText.Location = new System.Drawing.Point(63, 19);
            this.buttonEText.Name = "buttonEText";
            this.buttonEText.Size = new System.Drawing.Size(44, 44);
            this.buttonEText.TabIndex = 12;
            this.toolTips.SetToolTip(this.buttonEText, "Modifica un Testo singolo");
            this.buttonEText.UseVisualStyleBackColor = true;
            this.buttonEText.Click += new System.EventHandler(this.buttonEText_Click);
            // 
            // buttonEMText
            // 
            this.buttonEMText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEMText.Image = global::PRIDAVAN.Properties.Resources.lg_translate_mtext1;
            this.buttonEMText.Location = new System.Drawing.Point(13, 19);
            this.buttonEMText.Name = "buttonEMText";
            this.buttonEMText.Size = new System.Drawing.Size(44, 44);
            this.buttonEMText.TabIndex = 11;
            this.toolTips.SetToolTip(this.buttonEMText, "Modifica un Mtesto");
            this.buttonEMText.UseVisualStyleBackColor = true;
            this.buttonEMText.Click += new System.EventHandler(this.buttonEMText_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonLanguagesSelection);
            this.panel1.Controls.Add(this.buttonHelp);
            this.panel1.Location = new System.Drawing.Point(6, 495);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panel1.Size = new System.Drawing.Size(223, 50);
            this.panel1.TabIndex = 10;
            // 
            // buttonLanguagesSelection
            // 
            this.buttonLanguagesSelection.BackColor = System.Drawing.Color.Transparent;
            this.buttonLanguagesSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLanguagesSelection.Image = global::PRIDAVAN.Properties.Resources.lg_tradlanguages;
            this.buttonLanguagesSelection.Location = new System.Drawing.Point(162, 5);
            this.buttonLanguagesSelection.Name = "buttonLanguagesSelection";
            this.buttonLanguagesSelection.Size = new System.Drawing.Size(43, 43);
            this.buttonLanguagesSelection.TabIndex = 23;
            this.toolTips.SetToolTip(this.buttonLanguagesSelection, "Modifica un attributo");
            this.buttonLanguagesSelection.UseVisualStyleBackColor = false;
            this.buttonLanguagesSelection.Click += new System.EventHandler(this.buttonLanguagesSelection_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHelp.Image = global::PRIDAVAN.Properties.Resources.lg_tradhelp1;
            this.buttonHelp.Location = new System.Drawing.Point(13, 5);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(43, 43);
            this.buttonHelp.TabIndex = 22;
            this.toolTips.SetToolTip(this.buttonHelp, "Help");
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // tabSettings
            // 
            this.tabSettings.AutoScroll = true;
            this.tabSettings.Controls.Add(this.checkBoxExludeSingleChars);
            this.tabSettings.Controls.Add(this.checkBoxCaseSensitive);
            this.tabSettings.Controls.Add(this.buttonCustomDictionary);
            this.tabSettings.Controls.Add(this.panel2);
            this.tabSettings.Controls.Add(this.groupTranslation);
            this.tabSettings.Controls.Add(this.labelSource);
            this.tabSettings.Controls.Add(this.comboBoxSource);
            this.tabSettings.Controls.Add(this.checkBoxAutoShowSentences);
            this.tabSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(241, 549);
            this.tabSettings.TabIndex = 1;
            this.tabSettings.Text = "Impostazioni";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // checkBoxExludeSingleChars
            // 
            this.checkBoxExludeSingleChars.Location = new System.Drawing.Point(9, 434);
            this.checkBoxExludeSingleChars.Name = "checkBoxExludeSingleChars";
            this.checkBoxExludeSingleChars.Size = new System.Drawing.Size(226, 50);
            this.checkBoxExludeSingleChars.TabIndex = 12;
            this.checkBoxExludeSingleChars.Text = "Escludi dalla traduzione le lettere singole";
            this.checkBoxExludeSingleChars.UseVisualStyleBackColor = true;
            this.checkBoxExludeSingleChars.CheckedChanged += new System.EventHandler(this.checkBoxExludeSingleChars_CheckedChanged);
            // 
            // checkBoxCaseSensitive
            // 
            this.checkBoxCaseSensitive.Location = new System.Drawing.Point(9, 320);
            this.checkBoxCaseSensitive.Name = "checkBoxCaseSensitive";
            this.checkBoxCaseSensitive.Size = new System.Drawing.Size(226, 52);
            this.checkBoxCaseSensitive.TabIndex = 6;
            this.checkBoxCaseSensitive.Text = "Utilizza le traduzioni personalizzate in modalità case sensitive";
            this.checkBoxCaseSensitive.UseVisualStyleBackColor = true;
            this.checkBoxCaseSensitive.CheckedChanged += new System.EventHandler(this.checkBoxCaseSensitive_CheckedChanged);
            // 
            // buttonCustomDictionary
            // 
            this.buttonCustomDictionary.BackColor = System.Drawing.Color.Transparent;
            this.buttonCustomDictionary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCustomDictionary.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonCustomDictionary.Location = new System.Drawing.Point(10, 270);
            this.buttonCustomDictionary.Name = "buttonCustomDictionary";
            this.buttonCustomDictionary.Size = new System.Drawing.Size(225, 44);
            this.buttonCustomDictionary.TabIndex = 5;
            this.buttonCustomDictionary.Text = "Dizionario personalizzato";
            this.buttonCustomDictionary.UseVisualStyleBackColor = false;
            this.buttonCustomDictionary.Click += new System.EventHandler(this.buttonCustomDictionary_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonHelp2);
            this.panel2.Controls.Add(this.buttonLanguagesSelection2);
            this.panel2.Location = new System.Drawing.Point(6, 495);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(223, 50);
            this.panel2.TabIndex = 11;
            // 
            // buttonHelp2
            // 
            this.buttonHelp2.BackColor = System.Drawing.Color.Transparent;
            this.buttonHelp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHelp2.Image = global::PRIDAVAN.Properties.Resources.lg_tradhelp;
            this.buttonHelp2.Location = new System.Drawing.Point(13, 5);
            this.buttonHelp2.Name = "buttonHelp2";
            this.buttonHelp2.Size = new System.Drawing.Size(43, 43);
            this.buttonHelp2.TabIndex = 8;
            this.toolTips.SetToolTip(this.buttonHelp2, "Help");
            this.buttonHelp2.UseVisualStyleBackColor = false;
            this.buttonHelp2.Click += new System.EventHandler(this.buttonHelp2_Click);
            // 
            // buttonLanguagesSelection2
            // 
            this.buttonLanguagesSelection2.BackColor = System.Drawing.Color.Transparent;
            this.buttonLanguagesSelection2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLanguagesSelection2.Image = global::PRIDAVAN.Properties.Resources.lg_tradlanguages;
            this.buttonLanguagesSelection2.Location = new System.Drawing.Point(162, 5);
            this.buttonLanguagesSelection2.Name = "buttonLanguagesSelection2";
            this.buttonLanguagesSelection2.Size = new System.Drawing.Size(43, 43);
            this.buttonLanguagesSelection2.TabIndex = 9;
            this.toolTips.SetToolTip(this.buttonLanguagesSelection2, "Modifica un attributo");
            this.buttonLanguagesSelection2.UseVisualStyleBackColor = false;
            this.buttonLanguagesSelection2.Click += new System.EventHandler(this.buttonLanguagesSelection2_Click);
            // 
            // groupTranslation
            // 
            this.groupTranslation.Controls.Add(this.lblAskToDo);
            this.groupTranslation.Controls.Add(this.radioAsk);
            this.groupTranslation.Controls.Add(this.radioNever);
            this.groupTranslation.Controls.Add(this.radioAlways);
            this.groupTranslation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupTranslation.Location = new System.Drawing.Point(9, 78);
            this.groupTranslation.Name = "groupTranslation";
            this.groupTranslation.Size = new System.Drawing.Size(226, 169);
            this.groupTranslation.TabIndex = 5;
            this.groupTranslation.TabStop = false;
            this.groupTranslation.Text = "Traduzione Automatica";
            // 
            // lblAskToDo
            // 
            this.lblAskToDo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAskToDo.Location = new System.Drawing.Point(11, 26);
            this.lblAskToDo.Name = "lblAskToDo";
            this.lblAskToDo.Size = new System.Drawing.Size(209, 54);
            this.lblAskToDo.TabIndex = 3;
            this.lblAskToDo.Text = "Se nella traduzione automatica è già presente una traduzione per la lingua scelta:";
            // 
            // radioAsk
            // 
            this.radioAsk.AutoSize = true;
            this.radioAsk.Checked = true;
            this.radioAsk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioAsk.Location = new System.Drawing.Point(14, 136);
            this.radioAsk.Name = "radioAsk";
            this.radioAsk.Size = new System.Drawing.Size(101, 17);
            this.radioAsk.TabIndex = 4;
            this.radioAsk.TabStop = true;
            this.radioAsk.Tag = "2";
            this.radioAsk.Text = "Chiedi cosa fare";
            this.radioAsk.UseVisualStyleBackColor = true;
            this.radioAsk.CheckedChanged += new System.EventHandler(this.radioAsk_CheckedChanged);
            // 
            // radioNever
            // 
            this.radioNever.AutoSize = true;
            this.radioNever.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioNever.Location = new System.Drawing.Point(14, 113);
            this.radioNever.Name = "radioNever";
            this.radioNever.Size = new System.Drawing.Size(111, 17);
            this.radioNever.TabIndex = 3;
            this.radioNever.Tag = "1";
            this.radioNever.Text = "Non sovrascrivere";
            this.radioNever.UseVisualStyleBackColor = true;
            this.radioNever.CheckedChanged += new System.EventHandler(this.radioNever_CheckedChanged);
            // 
            // radioAlways
            // 
            this.radioAlways.AutoSize = true;
            this.radioAlways.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioAlways.Location = new System.Drawing.Point(14, 90);
            this.radioAlways.Name = "radioAlways";
            this.radioAlways.Size = new System.Drawing.Size(114, 17);
            this.radioAlways.TabIndex = 2;
            this.radioAlways.Tag = "0";
            this.radioAlways.Text = "Sovrascrivi sempre";
            this.radioAlways.UseVisualStyleBackColor = true;
            this.radioAlways.CheckedChanged += new System.EventHandler(this.radioAlways_CheckedChanged);
            // 
            // checkBoxAutoShowSentences
            // 
            this.checkBoxAutoShowSentences.Location = new System.Drawing.Point(10, 378);
            this.checkBoxAutoShowSentences.Name = "checkBoxAutoShowSentences";
            this.checkBoxAutoShowSentences.Size = new System.Drawing.Size(226, 50);
            this.checkBoxAutoShowSentences.TabIndex = 7;
            this.checkBoxAutoShowSentences.Text = "Mostra le frasi nella lingua di destinazione al termine della traduzione";
            this.checkBoxAutoShowSentences.UseVisualStyleBackColor = true;
            this.checkBoxAutoShowSentences.CheckedChanged += new System.EventHandler(this.checkBoxAutoShowSentences_CheckedChanged);
            // 
            // TranslatorPalette
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tabTraduttore);
            this.Name = "TranslatorPalette";
            this.Size = new System.Drawing.Size(252, 578);
            this.tabTraduttore.ResumeLayout(false);
            this.tabOperations.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupTranslation.ResumeLayout(false);
            this.groupTranslation.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
