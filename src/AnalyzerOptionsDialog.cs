/*
 * Edits one analyzer setting, CacheSequenceFiles, through a single check box. Initialize loads the
 * current value, and only the OK button writes it back, so Cancel or closing the window leaves the
 * setting unchanged. F1 and the HelpRequested event both open the dialog's help topic.
 */
using System;
using System.Windows.Forms;
using AnalyzerUI;
using NationalInstruments.TestStand.TSUtils;

namespace AnalyzerApp
{
    public class AnalyzerOptionsDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Button mOKButton;
        private Button mCancelButton;
        private CheckBox mCacheSequenceFilesCheckBox;

        public AnalyzerOptionsDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Call this after construction and before showing the dialog. The designer texts are keys
        /// such as OK_BUTTON, which are localized here from the TESTSTAND_ANALYZER_APP section.
        /// </summary>
        public void Initialize()
        {
            Utilities.LocalizeStrings(this, "TESTSTAND_ANALYZER_APP");
            mCacheSequenceFilesCheckBox.Checked = Utilities.Analyzer.CacheSequenceFiles;
        }

        private void mOKButton_Click(object sender, EventArgs e)
        {
            // Runs only for OK, so the setting changes only on acceptance.
            Utilities.Analyzer.CacheSequenceFiles = mCacheSequenceFilesCheckBox.Checked;
        }

        private void AnalyzerOptionsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Utilities.DisplayHelpTopic(TSHelpManager.HelpIDs.TSAnalyzerApp_OptionsDialog);
        }

        /// <summary>
        /// Mono raises no HelpRequested for F1, so the key raises it here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                OnHelpRequested(new HelpEventArgs(MousePosition));
                // Returning true marks F1 as handled, so it is not processed further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mOKButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mCacheSequenceFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // mOKButton
            // 
            this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Location = new System.Drawing.Point(317, 47);
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.Size = new System.Drawing.Size(75, 23);
            this.mOKButton.TabIndex = 2;
            this.mOKButton.Text = "OK_BUTTON";
            this.mOKButton.UseVisualStyleBackColor = true;
            this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
            // 
            // mCancelButton
            // 
            this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(398, 47);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(75, 23);
            this.mCancelButton.TabIndex = 3;
            this.mCancelButton.Text = "CANCEL_BUTTON";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mCacheSequenceFilesCheckBox
            // 
            this.mCacheSequenceFilesCheckBox.AutoSize = true;
            this.mCacheSequenceFilesCheckBox.Location = new System.Drawing.Point(12, 12);
            this.mCacheSequenceFilesCheckBox.Name = "mCacheSequenceFilesCheckBox";
            this.mCacheSequenceFilesCheckBox.Size = new System.Drawing.Size(162, 17);
            this.mCacheSequenceFilesCheckBox.TabIndex = 1;
            this.mCacheSequenceFilesCheckBox.Text = "CACHE_SEQUENCE_FILES";
            this.mCacheSequenceFilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // AnalyzerOptionsDialog
            // 
            this.AcceptButton = this.mOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.ClientSize = new System.Drawing.Size(485, 82);
            this.Controls.Add(this.mCacheSequenceFilesCheckBox);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalyzerOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ANALYZER_OPTIONS_DIALOG_TITLE";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AnalyzerOptionsDialog_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
