/*
 * A fixed-size modal dialog that shows a message and asks yes or no, with a checkbox to apply the
 * answer to all. The constructor creates the controls and sets their translated captions. It then
 * places the controls below the wrapped message text and sizes the form to fit them. Both buttons
 * close the dialog with DialogResult.OK, so the caller has to read overrideTranslation and
 * applyToAll to learn the answer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PRIDAVAN
{
    public class OverrideMessage : Form
    {
        const int OVMESSAGE_APPLYFORALL = 89;
        const int maxWidth = 300;                       // Messagebox max width (driven by message character chounting and not resizable html)
        private Label labelMessage;
        private CheckBox checkBoxApply;
        private Button buttonYes;
        private Button buttonNo;
        /// <summary>
        /// The public result fields are read by the caller after the dialog closes.
        /// </summary>
        public bool overrideTranslation = false;
        public bool applyToAll = false;

        private System.ComponentModel.IContainer components = null;

        public OverrideMessage(string message)
        {
            InitializeComponent();
            // This must run after InitializeComponent because it overwrites the captions of
            // controls created there.
            setDialogLanguage();

            labelMessage.Text = message;
            labelMessage.AutoSize = true;
            labelMessage.Location = new Point(20, 20);
            // A maximum height of 0 means no height limit, so long text wraps at 300 px and the
            // label grows downward.
            labelMessage.MaximumSize = new Size(maxWidth, 0);
            labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            
            // The checkbox, Yes and No sit in one row 10 px below the label's bottom, each 10 px
            // right of the previous control.
            checkBoxApply.Location = new Point(20, labelMessage.Bottom + 10);
            buttonYes.Location = new Point(checkBoxApply.Right + 10, labelMessage.Bottom + 10);
            // The form width is the larger of label right + 50 and No button right + 30, so a
            // label wrapped to 300 px at x = 20 ends at 320 and makes the form at least 370 wide.
            buttonNo.Location = new Point(buttonYes.Right + 10, labelMessage.Bottom + 10);

            // MessageBox size
            this.Size = new Size(Math.Max(labelMessage.Right + 50, buttonNo.Right + 30), buttonNo.Bottom + 50);
        }

        private void setDialogLanguage()
        {
            // Designer captions are replaced with strings returned by Translator.GetDllString for
            // each id.
            checkBoxApply.Text = Translator.GetDllString(OVMESSAGE_APPLYFORALL);
            buttonYes.Text = Translator.GetDllString(90);
            buttonNo.Text = Translator.GetDllString(91);
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            // The answer is carried by overrideTranslation, not by DialogResult.
            DialogResult = DialogResult.OK;
            overrideTranslation = true;
            // applyToAll takes the checkbox state at the moment of the click.
            if (checkBoxApply.Checked) applyToAll = true; else applyToAll = false;
            Close();
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            overrideTranslation = false;
            if (checkBoxApply.Checked) applyToAll = true; else applyToAll = false;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, if any, before the base form releases its
            // own resources.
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.checkBoxApply = new System.Windows.Forms.CheckBox();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(110, 30);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(50, 13);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "Message";
            // 
            // checkBoxApply
            // 
            this.checkBoxApply.AutoSize = true;
            this.checkBoxApply.Location = new System.Drawing.Point(14, 245);
            this.checkBoxApply.Name = "checkBoxApply";
            this.checkBoxApply.Size = new System.Drawing.Size(81, 17);
            this.checkBoxApply.TabIndex = 1;
            this.checkBoxApply.Text = "Apply for All";
            this.checkBoxApply.UseVisualStyleBackColor = true;
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonYes.Location = new System.Drawing.Point(126, 241);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(75, 23);
            this.buttonYes.TabIndex = 2;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new System.EventHandler(this.YesButton_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonNo.Location = new System.Drawing.Point(208, 241);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(75, 23);
            this.buttonNo.TabIndex = 3;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new System.EventHandler(this.NoButton_Click);
            // 
            // OverrideMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 277);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.checkBoxApply);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverrideMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Translator";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
