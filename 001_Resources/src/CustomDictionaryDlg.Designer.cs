namespace PRIDAVAN
{
    partial class CustomDictionaryDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dataGridViewCustomDict = new System.Windows.Forms.DataGridView();
            this.ColumnSentence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdApply = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelFilter = new System.Windows.Forms.Label();
            this.buttonRemoveFilter = new System.Windows.Forms.Button();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelPickText = new System.Windows.Forms.Label();
            this.buttonPickText = new System.Windows.Forms.Button();
            this.buttonLanguagesSelection = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonTranslateRow = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.labelRightClick = new System.Windows.Forms.Label();
            this.buttonRemoveRow = new System.Windows.Forms.Button();
            this.buttonAddRow = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomDict)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewCustomDict
            // 
            this.dataGridViewCustomDict.AllowUserToAddRows = false;
            this.dataGridViewCustomDict.AllowUserToDeleteRows = false;
            this.dataGridViewCustomDict.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCustomDict.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSentence});
            this.dataGridViewCustomDict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCustomDict.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCustomDict.Name = "dataGridViewCustomDict";
            this.dataGridViewCustomDict.Size = new System.Drawing.Size(955, 379);
            this.dataGridViewCustomDict.TabIndex = 0;
            this.dataGridViewCustomDict.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewCustomDict_CellBeginEdit);
            this.dataGridViewCustomDict.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCustomDict_CellDoubleClick);
            this.dataGridViewCustomDict.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCustomDict_CellEndEdit);
            this.dataGridViewCustomDict.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewCustomDict_CellMouseClick);
            this.dataGridViewCustomDict.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridViewCustomDict_UserDeletingRow);
            // 
            // ColumnSentence
            // 
            this.ColumnSentence.HeaderText = "Sentence";
            this.ColumnSentence.Name = "ColumnSentence";
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApply.AutoSize = true;
            this.cmdApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdApply.Location = new System.Drawing.Point(877, 78);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(59, 26);
            this.cmdApply.TabIndex = 9;
            this.cmdApply.Text = "Ok";
            this.cmdApply.UseVisualStyleBackColor = true;
            this.cmdApply.Click += new System.EventHandler(this.CmdApply_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelFilter);
            this.panel1.Controls.Add(this.buttonRemoveFilter);
            this.panel1.Controls.Add(this.textBoxFilter);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(10, 10);
            this.panel1.Margin = new System.Windows.Forms.Padding(10);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(941, 54);
            this.panel1.TabIndex = 8;
            // 
            // labelFilter
            // 
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new System.Drawing.Point(8, 20);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(32, 13);
            this.labelFilter.TabIndex = 12;
            this.labelFilter.Text = "Filter:";
            // 
            // buttonRemoveFilter
            // 
            this.buttonRemoveFilter.AutoSize = true;
            this.buttonRemoveFilter.BackColor = System.Drawing.Color.Transparent;
            this.buttonRemoveFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemoveFilter.Location = new System.Drawing.Point(486, 14);
            this.buttonRemoveFilter.Name = "buttonRemoveFilter";
            this.buttonRemoveFilter.Size = new System.Drawing.Size(94, 25);
            this.buttonRemoveFilter.TabIndex = 2;
            this.buttonRemoveFilter.Text = "Remove filter";
            this.buttonRemoveFilter.UseVisualStyleBackColor = false;
            this.buttonRemoveFilter.Click += new System.EventHandler(this.buttonRemoveFilter_Click);
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Location = new System.Drawing.Point(71, 17);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(391, 20);
            this.textBoxFilter.TabIndex = 1;
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Controls.Add(this.labelPickText);
            this.panel4.Controls.Add(this.buttonPickText);
            this.panel4.Location = new System.Drawing.Point(662, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(279, 54);
            this.panel4.TabIndex = 15;
            // 
            // labelPickText
            // 
            this.labelPickText.AutoSize = true;
            this.labelPickText.Location = new System.Drawing.Point(116, 20);
            this.labelPickText.Name = "labelPickText";
            this.labelPickText.Size = new System.Drawing.Size(107, 13);
            this.labelPickText.TabIndex = 15;
            this.labelPickText.Text = "Pick text from entities";
            // 
            // buttonPickText
            // 
            this.buttonPickText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPickText.Image = Properties.Resources.SM_FINDSELECT;
            this.buttonPickText.Location = new System.Drawing.Point(233, 11);
            this.buttonPickText.Name = "buttonPickText";
            this.buttonPickText.Size = new System.Drawing.Size(30, 30);
            this.buttonPickText.TabIndex = 3;
            this.buttonPickText.UseVisualStyleBackColor = true;
            this.buttonPickText.Click += new System.EventHandler(this.buttonPickText_Click);
            // 
            // buttonLanguagesSelection
            // 
            this.buttonLanguagesSelection.AutoSize = true;
            this.buttonLanguagesSelection.BackColor = System.Drawing.Color.Transparent;
            this.buttonLanguagesSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLanguagesSelection.Location = new System.Drawing.Point(390, 14);
            this.buttonLanguagesSelection.Name = "buttonLanguagesSelection";
            this.buttonLanguagesSelection.Size = new System.Drawing.Size(94, 25);
            this.buttonLanguagesSelection.TabIndex = 7;
            this.buttonLanguagesSelection.Text = "Languages";
            this.buttonLanguagesSelection.UseVisualStyleBackColor = false;
            this.buttonLanguagesSelection.Click += new System.EventHandler(this.buttonLanguagesSelection_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridViewCustomDict);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 77);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(955, 379);
            this.panel2.TabIndex = 9;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonImport);
            this.panel3.Controls.Add(this.buttonExport);
            this.panel3.Controls.Add(this.buttonTranslateRow);
            this.panel3.Controls.Add(this.buttonLanguagesSelection);
            this.panel3.Controls.Add(this.buttonRestore);
            this.panel3.Controls.Add(this.pictureBoxInfo);
            this.panel3.Controls.Add(this.labelRightClick);
            this.panel3.Controls.Add(this.buttonRemoveRow);
            this.panel3.Controls.Add(this.buttonAddRow);
            this.panel3.Controls.Add(this.cmdApply);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 462);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(955, 113);
            this.panel3.TabIndex = 10;
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonImport.AutoSize = true;
            this.buttonImport.BackColor = System.Drawing.Color.Transparent;
            this.buttonImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImport.Location = new System.Drawing.Point(842, 14);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(94, 25);
            this.buttonImport.TabIndex = 16;
            this.buttonImport.Text = "Import...";
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExport.AutoSize = true;
            this.buttonExport.BackColor = System.Drawing.Color.Transparent;
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExport.Location = new System.Drawing.Point(727, 14);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(94, 25);
            this.buttonExport.TabIndex = 15;
            this.buttonExport.Text = "Export...";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonTranslateRow
            // 
            this.buttonTranslateRow.AutoSize = true;
            this.buttonTranslateRow.BackColor = System.Drawing.Color.Transparent;
            this.buttonTranslateRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTranslateRow.Location = new System.Drawing.Point(266, 14);
            this.buttonTranslateRow.Name = "buttonTranslateRow";
            this.buttonTranslateRow.Size = new System.Drawing.Size(94, 25);
            this.buttonTranslateRow.TabIndex = 6;
            this.buttonTranslateRow.Text = "Translate row";
            this.buttonTranslateRow.UseVisualStyleBackColor = false;
            this.buttonTranslateRow.Click += new System.EventHandler(this.buttonTranslateRow_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.AutoSize = true;
            this.buttonRestore.BackColor = System.Drawing.Color.Transparent;
            this.buttonRestore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRestore.Location = new System.Drawing.Point(18, 78);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(94, 25);
            this.buttonRestore.TabIndex = 8;
            this.buttonRestore.Text = "Reset All";
            this.buttonRestore.UseVisualStyleBackColor = false;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.InitialImage = Properties.Resources.information_icon;
            this.pictureBoxInfo.Location = new System.Drawing.Point(18, 50);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxInfo.TabIndex = 14;
            this.pictureBoxInfo.TabStop = false;
            // 
            // labelRightClick
            // 
            this.labelRightClick.AutoSize = true;
            this.labelRightClick.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelRightClick.Location = new System.Drawing.Point(40, 53);
            this.labelRightClick.Name = "labelRightClick";
            this.labelRightClick.Size = new System.Drawing.Size(181, 13);
            this.labelRightClick.TabIndex = 13;
            this.labelRightClick.Text = "Right-click cells to view more options";
            // 
            // buttonRemoveRow
            // 
            this.buttonRemoveRow.AutoSize = true;
            this.buttonRemoveRow.BackColor = System.Drawing.Color.Transparent;
            this.buttonRemoveRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemoveRow.Location = new System.Drawing.Point(142, 14);
            this.buttonRemoveRow.Name = "buttonRemoveRow";
            this.buttonRemoveRow.Size = new System.Drawing.Size(94, 25);
            this.buttonRemoveRow.TabIndex = 5;
            this.buttonRemoveRow.Text = "Remove row";
            this.buttonRemoveRow.UseVisualStyleBackColor = false;
            this.buttonRemoveRow.Click += new System.EventHandler(this.buttonRemoveRow_Click);
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.AutoSize = true;
            this.buttonAddRow.BackColor = System.Drawing.Color.Transparent;
            this.buttonAddRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddRow.Location = new System.Drawing.Point(18, 14);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(94, 25);
            this.buttonAddRow.TabIndex = 4;
            this.buttonAddRow.Text = "Add row";
            this.buttonAddRow.UseVisualStyleBackColor = false;
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.122F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 83.878F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(961, 578);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // CustomDictionaryDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 578);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(850, 549);
            this.Name = "CustomDictionaryDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomDictionaryDlg";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomDict)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewCustomDict;
        private System.Windows.Forms.Button cmdApply;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSentence;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonLanguagesSelection;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.Button buttonRemoveRow;
        private System.Windows.Forms.Button buttonAddRow;
        private System.Windows.Forms.Button buttonRemoveFilter;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.Label labelRightClick;
        private System.Windows.Forms.Button buttonPickText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label labelPickText;
        private System.Windows.Forms.Button buttonTranslateRow;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonExport;
    }
}
