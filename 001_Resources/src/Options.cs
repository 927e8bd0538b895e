/*
 * Lets the user pick target languages and translation options in a modal settings dialog. The
 * constructor localizes every caption and keeps the caller's selected-language dictionary and
 * translator. On Load, the language list is built from the file beside the assembly, and the
 * radios and check boxes are set from the public option fields. Apply copies the control states
 * back into those fields, which the caller reads after the dialog closes. If at least one language
 * is checked, Apply also writes the chosen raw lines to LanCodeList.txt and returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace PRIDAVAN
{
    /// <summary>
    /// Settings dialog whose results are exposed through its public fields rather than return
    /// values.
    /// </summary>
    public class Options : Form
    {
        /// <summary>
        /// Kept only so it can be handed to the custom dictionary dialog.
        /// </summary>
        private Translator translatorObj;
        private CheckedListBox checkedListLanguages;
        private Label lblListLang;
        private Button cmdCancel;
        private Button cmdApply;
        private GroupBox groupTranslation;
        private Label lblAskToDo;
        private RadioButton radioAsk;
        private RadioButton radioNever;
        private RadioButton radioAlways;
        private CheckBox checkBoxAutoShowSentences;
        private Button buttonCustomDictionary;
        private CheckBox checkBoxCaseSensitive;
        private CheckBox checkBoxExludeSingleChars;
        public Dictionary<string, string> CurrentSelectedLangs = new Dictionary<string, string>();								// Lingua corrente selezionata per la traduzione
        /// <summary>
        /// Holds "0", "1" or "2", the same strings stored in the radio buttons' Tag values; the
        /// default "2" selects the ask option.
        /// </summary>
        public string nAskOverwrite = "2";																						// Mostra o meno il messaggio di conferma per la sovrascrittura delle traduzioni
        public bool bAutoShow = false;																							// Mostra o meno la finestra delle traduzioni al termine dell'operazione
        public bool bCaseSensitive = true;                                                                                      // Ricerca case sensitive delle traduzioni personalizzate
        public bool bExcludeSigleChars = true;																					// Esclusione di lettere singole dalla traduzione
        /// <summary>
        /// Folder for LanCodeList.txt; if left empty, Path.Combine keeps the name relative to the
        /// process's current directory.
        /// </summary>
        public string PaDataPath = "";
        /// <summary>
        /// Kept parallel to the checked list: entry i is the raw file line behind list item i, so
        /// Apply can write the line back unchanged.
        /// </summary>
        private List<string> FileWithLanguages = new List<string>();															// Elenco delle lingue prese dal file di testo

        private System.ComponentModel.IContainer components = null;


        public Options(Translator translatorObj, Dictionary<string, string> LangList)
        {
            // Runs before InitializeComponent and only touches the form's Icon, so it does not
            // depend on any control existing.
            setDialogIcon();
            InitializeComponent();
            // All captions replace the Italian designer defaults, so InitializeComponent must have
            // run first or the controls would be null.
            this.Text = Translator.GetDllString(62);
            lblListLang.Text = Translator.GetDllString(36);
            groupTranslation.Text = Translator.GetDllString(37);
            lblAskToDo.Text = Translator.GetDllString(38);
            radioAlways.Text = Translator.GetDllString(39);
            radioAsk.Text = Translator.GetDllString(41);
            radioNever.Text = Translator.GetDllString(40);
            checkBoxAutoShowSentences.Text = Translator.GetDllString(87);
            checkBoxCaseSensitive.Text = Translator.GetDllString(170);                            // Se selezionato la ricerca e' Case Sensitive
            checkBoxExludeSingleChars.Text = Translator.GetDllString(180);                       // Escludi lettere singole dalla traduzione
            cmdApply.Text = Translator.GetDllString(43);
            cmdCancel.Text = Translator.GetDllString(44);
            buttonCustomDictionary.Text = Translator.GetDllString(106);

            // Stores the caller's dictionary reference; this dialog only reads it to pre-check
            // languages and never writes to it.
            CurrentSelectedLangs = LangList;
            this.translatorObj = translatorObj;
        }

        /// <summary>
        /// Uses the running executable's associated icon; any exception is swallowed and the form
        /// keeps its default icon.
        /// </summary>
        private void setDialogIcon()
        {
            try
            {
                this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            }
            // executable icon not found
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each line must look like "code&gt;Name|code": the text before '&gt;' is ignored, the
        /// name after it is shown, and the code after '|' is matched against CurrentSelectedLangs.
        /// A line lacking '|' or '&gt;' makes the indexing throw.
        /// </summary>
        private void buildCheckedList()
        {
            // Mettiamo la lista delle lingue
            string curpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Reads MainLanCodeList.txt from the folder of the executing assembly, not from
            // PaDataPath.
            foreach (var line in File.ReadLines(Path.Combine(curpath, "MainLanCodeList.txt")))
            {
                // it>Italiano|it
                string[] split = line.Split('|');
                string[] nameParts = split[0].Split('>');
                string lanCode = split[1];


                // The list shows names only; the code is recovered later through FileWithLanguages
                // at the same index.
                checkedListLanguages.Items.Add(nameParts[1]);

                // for Item is Selected => CheckBox is clicked
                if (CurrentSelectedLangs.ContainsKey(lanCode))
                {
                    // Items.Count - 1 is the index of the item just added in this iteration.
                    checkedListLanguages.SetItemChecked(checkedListLanguages.Items.Count - 1, true);
                }


                // Aggiungo la lingua in fondo
                FileWithLanguages.Add(line);
            }
        }

        /// <summary>
        /// The list is built before the options are loaded, and it is built only on Load, so
        /// opening the form a second time would append duplicates.
        /// </summary>
        private void Options_Load(object sender, EventArgs e)
        {
            // Mettiamo la lista delle lingue
            buildCheckedList();

            // Carichiamo le opzioni salvate
            LoadOptions();
        }


        // Lettura delle opzioni salvate
        private void LoadOptions()
        {
            // Any value other than "0", "1" or "2" leaves the designer default, where radioAsk is
            // checked.
            switch (nAskOverwrite)
            {
                case "0":
                    radioAlways.Checked = true;
                    break;
                case "1":
                    radioNever.Checked = true;
                    break;
                case "2":
                    radioAsk.Checked = true;
                    break;
                default:
                    break;
            }
            checkBoxAutoShowSentences.Checked = bAutoShow;
            checkBoxCaseSensitive.Checked = bCaseSensitive;
            checkBoxExludeSingleChars.Checked = bExcludeSigleChars;
        }

        // Salvataggio delle opzioni
        private void SaveOptions()
        {
            // Each line replaces the value only if its radio is checked, so the checked radio's
            // Tag wins. For example, with radioNever checked the result is "1". If none is
            // checked, the previous value is kept.
            nAskOverwrite = radioAlways.Checked ? radioAlways.Tag.ToString() : nAskOverwrite;
            nAskOverwrite = radioNever.Checked ? radioNever.Tag.ToString() : nAskOverwrite;
            nAskOverwrite = radioAsk.Checked ? radioAsk.Tag.ToString() : nAskOverwrite;
            bAutoShow = checkBoxAutoShowSentences.Checked;
            bCaseSensitive = checkBoxCaseSensitive.Checked;
            bExcludeSigleChars = checkBoxExludeSingleChars.Checked;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// SaveOptions runs before the empty-selection check, so the option fields are updated even
        /// when Apply is refused and the dialog stays open.
        /// </summary>
        private void cmdApply_Click(object sender, EventArgs e)
        {
            SaveOptions();
            if (checkedListLanguages.CheckedItems.Count == 0)
            {
                MessageBox.Show(Translator.GetDllString(49), "Translator");
            }
            else
            {
                DialogResult = DialogResult.OK;

                // Overwrites the file, keeping the MainLanCodeList.txt order and format.
                // CurrentSelectedLangs is not updated here.
                using (StreamWriter writer = new StreamWriter(Path.Combine(PaDataPath, "LanCodeList.txt")))
                {
                    // Per ogni CheckBox è memorizzato il numero di indice
                    for (int i = 0; i < checkedListLanguages.Items.Count; i++)
                    {
                        if (checkedListLanguages.GetItemChecked(i))
                        {
                            writer.WriteLine(FileWithLanguages[i]);
                        }
                    }
                }
                Close();
            }
        }

        private void buttonCustomDictionary_Click(object sender, EventArgs e)
        {
            // Passes the current, possibly unsaved, case-sensitive check box state and blocks
            // until that dialog closes.
            CustomDictionaryDlg custDictionaryDlg = new CustomDictionaryDlg(translatorObj, checkBoxCaseSensitive.Checked);
            custDictionaryDlg.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListLanguages = new System.Windows.Forms.CheckedListBox();
            this.lblListLang = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdApply = new System.Windows.Forms.Button();
            this.groupTranslation = new System.Windows.Forms.GroupBox();
            this.lblAskToDo = new System.Windows.Forms.Label();
            this.radioAsk = new System.Windows.Forms.RadioButton();
            this.radioNever = new System.Windows.Forms.RadioButton();
            this.radioAlways = new System.Windows.Forms.RadioButton();
            this.checkBoxAutoShowSentences = new System.Windows.Forms.CheckBox();
            this.buttonCustomDictionary = new System.Windows.Forms.Button();
            this.checkBoxCaseSensitive = new System.Windows.Forms.CheckBox();
            this.checkBoxExludeSingleChars = new System.Windows.Forms.CheckBox();
            this.groupTranslation.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkedListLanguages
            // 
            this.checkedListLanguages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkedListLanguages.FormattingEnabled = true;
            this.checkedListLanguages.Location = new System.Drawing.Point(12, 39);
            this.checkedListLanguages.Name = "checkedListLanguages";
            this.checkedListLanguages.Size = new System.Drawing.Size(164, 469);
            this.checkedListLanguages.TabIndex = 0;
            // 
            // lblListLang
            // 
            this.lblListLang.AutoSize = true;
            this.lblListLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblListLang.Location = new System.Drawing.Point(13, 15);
            this.lblListLang.Name = "lblListLang";
            this.lblListLang.Size = new System.Drawing.Size(45, 13);
            this.lblListLang.TabIndex = 1;
            this.lblListLang.Text = "Lingue";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(298, 479);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(69, 34);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Annulla";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApply.Location = new System.Drawing.Point(223, 479);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(69, 34);
            this.cmdApply.TabIndex = 3;
            this.cmdApply.Text = "Applica";
            this.cmdApply.UseVisualStyleBackColor = true;
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // groupTranslation
            // 
            this.groupTranslation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTranslation.Controls.Add(this.lblAskToDo);
            this.groupTranslation.Controls.Add(this.radioAsk);
            this.groupTranslation.Controls.Add(this.radioNever);
            this.groupTranslation.Controls.Add(this.radioAlways);
            this.groupTranslation.Location = new System.Drawing.Point(188, 40);
            this.groupTranslation.Name = "groupTranslation";
            this.groupTranslation.Size = new System.Drawing.Size(179, 159);
            this.groupTranslation.TabIndex = 4;
            this.groupTranslation.TabStop = false;
            this.groupTranslation.Text = "Traduzione Automatica";
            // 
            // lblAskToDo
            // 
            this.lblAskToDo.Location = new System.Drawing.Point(11, 26);
            this.lblAskToDo.Name = "lblAskToDo";
            this.lblAskToDo.Size = new System.Drawing.Size(162, 50);
            this.lblAskToDo.TabIndex = 3;
            this.lblAskToDo.Text = "Se nella traduzione automatica è già presente una traduzione per la lingua scelta" +
    ":";
            // 
            // radioAsk
            // 
            this.radioAsk.AutoSize = true;
            this.radioAsk.Checked = true;
            this.radioAsk.Location = new System.Drawing.Point(14, 125);
            this.radioAsk.Name = "radioAsk";
            this.radioAsk.Size = new System.Drawing.Size(101, 17);
            this.radioAsk.TabIndex = 2;
            this.radioAsk.TabStop = true;
            this.radioAsk.Tag = "2";
            this.radioAsk.Text = "Chiedi cosa fare";
            this.radioAsk.UseVisualStyleBackColor = true;
            // 
            // radioNever
            // 
            this.radioNever.AutoSize = true;
            this.radioNever.Location = new System.Drawing.Point(14, 102);
            this.radioNever.Name = "radioNever";
            this.radioNever.Size = new System.Drawing.Size(111, 17);
            this.radioNever.TabIndex = 1;
            this.radioNever.Tag = "1";
            this.radioNever.Text = "Non sovrascrivere";
            this.radioNever.UseVisualStyleBackColor = true;
            // 
            // radioAlways
            // 
            this.radioAlways.AutoSize = true;
            this.radioAlways.Location = new System.Drawing.Point(14, 79);
            this.radioAlways.Name = "radioAlways";
            this.radioAlways.Size = new System.Drawing.Size(114, 17);
            this.radioAlways.TabIndex = 0;
            this.radioAlways.Tag = "0";
            this.radioAlways.Text = "Sovrascrivi sempre";
            this.radioAlways.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoShowSentences
            // 
            this.checkBoxAutoShowSentences.Location = new System.Drawing.Point(188, 205);
            this.checkBoxAutoShowSentences.Name = "checkBoxAutoShowSentences";
            this.checkBoxAutoShowSentences.Size = new System.Drawing.Size(179, 66);
            this.checkBoxAutoShowSentences.TabIndex = 5;
            this.checkBoxAutoShowSentences.Text = "Mostra le frasi nella lingua di destinazione al termine della traduzione";
            this.checkBoxAutoShowSentences.UseVisualStyleBackColor = true;
            // 
            // buttonCustomDictionary
            // 
            this.buttonCustomDictionary.BackColor = System.Drawing.Color.Transparent;
            this.buttonCustomDictionary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCustomDictionary.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonCustomDictionary.Location = new System.Drawing.Point(188, 267);
            this.buttonCustomDictionary.Name = "buttonCustomDictionary";
            this.buttonCustomDictionary.Size = new System.Drawing.Size(179, 44);
            this.buttonCustomDictionary.TabIndex = 13;
            this.buttonCustomDictionary.Text = "Traduzioni personalizzate";
            this.buttonCustomDictionary.UseVisualStyleBackColor = false;
            this.buttonCustomDictionary.Click += new System.EventHandler(this.buttonCustomDictionary_Click);
            // 
            // checkBoxCaseSensitive
            // 
            this.checkBoxCaseSensitive.Location = new System.Drawing.Point(188, 317);
            this.checkBoxCaseSensitive.Name = "checkBoxCaseSensitive";
            this.checkBoxCaseSensitive.Size = new System.Drawing.Size(179, 66);
            this.checkBoxCaseSensitive.TabIndex = 14;
            this.checkBoxCaseSensitive.Text = "Utilizza le traduzioni personalizzate in modalità case sensitive";
            this.checkBoxCaseSensitive.UseVisualStyleBackColor = true;
            // 
            // checkBoxExludeSingleChars
            // 
            this.checkBoxExludeSingleChars.Location = new System.Drawing.Point(188, 389);
            this.checkBoxExludeSingleChars.Name = "checkBoxExludeSingleChars";
            this.checkBoxExludeSingleChars.Size = new System.Drawing.Size(179, 50);
            this.checkBoxExludeSingleChars.TabIndex = 15;
            this.checkBoxExludeSingleChars.Text = "Escludi dalla traduzione le lettere singole";
            this.checkBoxExludeSingleChars.UseVisualStyleBackColor = true;
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 543);
            this.Controls.Add(this.checkBoxExludeSingleChars);
            this.Controls.Add(this.checkBoxCaseSensitive);
            this.Controls.Add(this.buttonCustomDictionary);
            this.Controls.Add(this.checkBoxAutoShowSentences);
            this.Controls.Add(this.groupTranslation);
            this.Controls.Add(this.cmdApply);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblListLang);
            this.Controls.Add(this.checkedListLanguages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.Text = "Impostazioni";
            this.Load += new System.EventHandler(this.Options_Load);
            this.groupTranslation.ResumeLayout(false);
            this.groupTranslation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
