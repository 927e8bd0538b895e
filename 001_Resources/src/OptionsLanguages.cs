/*
 * Lets the user choose target languages, with optional saving of the choice to disk, in a modal
 * dialog. Both constructors localize the captions and widen the window when the label text would
 * not fit. They also keep the caller's selection and read the data folder from the host
 * application's ROAMABLEROOTPREFIX variable. On Load, the list is filled from the language file
 * beside the assembly, with the current selection pre-checked. Apply builds a new code-to-name
 * dictionary from the checked lines and replaces CurrentSelectedLangs with it. When
 * memorizeLanguages is true, Apply also writes those raw lines to LanCodeList.txt.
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
    public class OptionsLanguages : Form
    {
        private Label lblListLang;
        private CheckedListBox checkedListLanguages;
        private Button cmdApply;
        private Button cmdCancel;
        /// <summary>
        /// After Apply this holds a newly built dictionary keyed by language code, so callers must
        /// read this field rather than the dictionary they passed in.
        /// </summary>
        public Dictionary<string, string> CurrentSelectedLangs = new Dictionary<string, string>();
        /// <summary>
        /// Parallel to the list items: index i holds the raw line behind item i.
        /// </summary>
        private List<string> FileWithLanguages = new List<string>();
        /// <summary>
        /// When false, Apply only builds the dictionary and writes no file.
        /// </summary>
        private Boolean memorizeLanguages = true;
        /// <summary>
        /// Filled by both constructors from the host application's ROAMABLEROOTPREFIX system
        /// variable.
        /// </summary>
        public string PADataPath = "";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Always saves the selection to disk, and uses string 167 for the list label instead of
        /// string 36.
        /// </summary>
        public OptionsLanguages(Dictionary<string, string> LangList)
        {
            setDialogIcon();
            InitializeComponent();
            memorizeLanguages = true;
            this.Text = Translator.GetDllString(36);
            lblListLang.Text = Translator.GetDllString(167);
            
            // language list label
            int lblWidth = TextRenderer.MeasureText(lblListLang.Text, lblListLang.Font).Width;    // calculate text length
            // Doubling the label's X leaves a right margin equal to the left one. For example, X =
            // 12 and a text width of 250 give 274, so a form narrower than 274 is widened to it.
            int lblRightX = lblListLang.Location.X * 2 + lblWidth;                         // calculate right border

            // increase window width if to small
            if (lblRightX > this.Width)
            {
                var startWidth = this.Width;
                this.Width = lblRightX;
                // Reuses startWidth as the growth amount. Continuing the example, a form 236 wide
                // grows to 274, and the list grows by the same 38 so it keeps its right margin.
                startWidth = this.Width - startWidth;                                      // get delta width
                checkedListLanguages.Width += startWidth;                                   // increase list width
            }
            
            cmdApply.Text = Translator.GetDllString(43);
            cmdCancel.Text = Translator.GetDllString(44);
            CurrentSelectedLangs = LangList;

            PADataPath = (string)LanlaZa.ApplicationServices.Core.Application.GetSystemVariable("ROAMABLEROOTPREFIX");
        }

        /// <summary>
        /// Same setup as the other constructor, except that the caller decides whether Apply saves
        /// to disk and the label uses string 36.
        /// </summary>
        public OptionsLanguages(Dictionary<string, string> LangList, Boolean memorizeLanguages)
        {
            setDialogIcon();
            InitializeComponent();

            this.memorizeLanguages = memorizeLanguages;

            this.Text = Translator.GetDllString(36);
            lblListLang.Text = Translator.GetDllString(36);

            // language list label
            int lblWidth = TextRenderer.MeasureText(lblListLang.Text, lblListLang.Font).Width;    // calculate text length
            int lblRightX = lblListLang.Location.X * 2 + lblWidth;                         // calculate right border

            // increase window width if to small
            if (lblRightX > this.Width)
            {
                var startWidth = this.Width;
                this.Width = lblRightX;
                startWidth = this.Width - startWidth;                                      // get delta width
                checkedListLanguages.Width += startWidth;                                   // increase list width
            }
            
            cmdApply.Text = Translator.GetDllString(43);
            cmdCancel.Text = Translator.GetDllString(44);
            CurrentSelectedLangs = LangList;

            PADataPath = (string)LanlaZa.ApplicationServices.Core.Application.GetSystemVariable("ROAMABLEROOTPREFIX");
        }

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
        /// Expects each line as "code&gt;Name|code"; the name after '&gt;' is displayed and the
        /// code after '|' is looked up in CurrentSelectedLangs. A line without '|' or '&gt;'
        /// throws.
        /// </summary>
        private void OptionsLanguages_Load(object sender, EventArgs e)
        {
            // Mettiamo la lista delle lingue
            string curpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            
            foreach (var line in File.ReadLines(Path.Combine(curpath, "MainLanCodeList.txt")))
            {
                // it>Italiano|it
                string[] split = line.Split('|');
                string[] nameParts = split[0].Split('>');
                string lanCode = split[1];
                
                // I want to see the name, not the value.
                checkedListLanguages.Items.Add(nameParts[1]);
                
                // for Item is Selected => CheckBox is clicked
                if (CurrentSelectedLangs.ContainsKey(lanCode))
                {
                    // Count - 1 addresses the item added just above.
                    checkedListLanguages.SetItemChecked(checkedListLanguages.Items.Count - 1, true); 
                }

                // Aggiungo la lingua in fondo
                FileWithLanguages.Add(line);
            }
        }
        
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With nothing checked, a message is shown and the dialog stays open with
        /// CurrentSelectedLangs unchanged.
        /// </summary>
        private void cmdApply_Click_1(object sender, EventArgs e)
        {
            if (checkedListLanguages.CheckedItems.Count == 0)
            {
                MessageBox.Show(Translator.GetDllString(49), "Translator");
            }
            else
            {
                DialogResult = DialogResult.OK;

                Dictionary<string, string> newDictLan = new Dictionary<string, string>();
                if(memorizeLanguages)
                {
                    // Scrittura su file delle lingue selezionate
                    using (StreamWriter writer = new StreamWriter(Path.Combine(PADataPath, "LanCodeList.txt")))
                    {
                        // Per ogni CheckBox è memorizzato il numero di indice
                        for (int i = 0; i < checkedListLanguages.Items.Count; i++ )
                        {
                            if (checkedListLanguages.GetItemChecked(i))
                            {
                                writer.WriteLine(FileWithLanguages[i]);
                                string[] split = FileWithLanguages[i].Split('|');
                                string[] nameParts = split[0].Split('>');
                                // Maps code to display name. If two checked lines share a code,
                                // Add throws ArgumentException.
                                newDictLan.Add(split[1], nameParts[1]);
                            }
                        }
                    }
                }
                else
                {
                    // Same parsing as the saving branch, but without writing the file.
                    for (int i = 0; i < checkedListLanguages.Items.Count; i++)
                    {
                        if (checkedListLanguages.GetItemChecked(i))
                        {
                            string[] split = FileWithLanguages[i].Split('|');
                            string[] nameParts = split[0].Split('>');
                            newDictLan.Add(split[1], nameParts[1]);
                        }
                    }   
                }

                // Replaces the reference only after every checked line has been parsed without
                // error.
                CurrentSelectedLangs = newDictLan;

                Close();
            }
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
            this.lblListLang = new System.Windows.Forms.Label();
            this.checkedListLanguages = new System.Windows.Forms.CheckedListBox();
            this.cmdApply = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblListLang
            // 
            this.lblListLang.AutoSize = true;
            this.lblListLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblListLang.Location = new System.Drawing.Point(12, 18);
            this.lblListLang.Name = "lblListLang";
            this.lblListLang.Size = new System.Drawing.Size(45, 13);
            this.lblListLang.TabIndex = 3;
            this.lblListLang.Text = "Lingue";
            // 
            // checkedListLanguages
            // 
            this.checkedListLanguages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkedListLanguages.FormattingEnabled = true;
            this.checkedListLanguages.Location = new System.Drawing.Point(12, 43);
            this.checkedListLanguages.Name = "checkedListLanguages";
            this.checkedListLanguages.Size = new System.Drawing.Size(192, 364);
            this.checkedListLanguages.TabIndex = 2;
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdApply.Location = new System.Drawing.Point(12, 425);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(69, 34);
            this.cmdApply.TabIndex = 7;
            this.cmdApply.Text = "Applica";
            this.cmdApply.UseVisualStyleBackColor = true;
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click_1);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(135, 425);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(69, 34);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Annulla";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // OptionsLanguages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(220, 471);
            this.Controls.Add(this.cmdApply);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblListLang);
            this.Controls.Add(this.checkedListLanguages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsLanguages";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Languages";
            this.Load += new System.EventHandler(this.OptionsLanguages_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
