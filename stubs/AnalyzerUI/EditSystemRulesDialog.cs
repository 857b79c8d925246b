// A small working replacement for the analyzer library's rules editor: edits the system rules (id,
// name, severity, expression) and saves them to the settings on OK.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalyzerUI.RuleEditor
{
    public class EditSystemRulesDialog : Form
    {
        private readonly DataGridView mGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true };
        private readonly Button mOKButton = new Button { Text = "OK_BUTTON", DialogResult = DialogResult.OK };
        private readonly Button mCancelButton = new Button { Text = "CANCEL_BUTTON", DialogResult = DialogResult.Cancel };

        public EditSystemRulesDialog()
        {
            Text = "RULES_EDITOR_TITLE";
            Width = 700;
            mGrid.Columns.Add("Id", Utilities.LocalizeString("COLUMN_ID"));
            mGrid.Columns.Add("Name", Utilities.LocalizeString("COLUMN_NAME"));
            var severity = new DataGridViewComboBoxColumn { Name = "Severity", HeaderText = Utilities.LocalizeString("COLUMN_SEVERITY") };
            severity.Items.AddRange(Enum.GetNames(typeof(Severity)));
            mGrid.Columns.Add(severity);
            mGrid.Columns.Add("Expression", Utilities.LocalizeString("COLUMN_EXPRESSION"));
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(mCancelButton);
            buttons.Controls.Add(mOKButton);
            Controls.Add(mGrid);
            Controls.Add(buttons);
            AcceptButton = mOKButton;
            CancelButton = mCancelButton;
            mOKButton.Click += OKButton_Click;
        }

        /// <summary>Each id changed in the dialog, from its old value to its new one; filled on OK.</summary>
        public Dictionary<string, string> RenamedRuleIds { get; } = new Dictionary<string, string>();

        public void Initialize()
        {
            Utilities.LocalizeStrings(this, Utilities.ANALYZER_LOCSTRING_SECTION);
            foreach (Rule rule in Utilities.Analyzer.Settings.Rules)
            {
                int index = mGrid.Rows.Add(rule.Id, rule.Name, rule.Severity.ToString(), rule.Expression);
                mGrid.Rows[index].Tag = rule.Id;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            mGrid.EndEdit();
            var rules = new List<Rule>();
            foreach (DataGridViewRow row in mGrid.Rows)
            {
                string id = Convert.ToString(row.Cells[0].Value);
                if (row.IsNewRow || id.Length == 0)
                {
                    continue;
                }
                Severity severity;
                Enum.TryParse(Convert.ToString(row.Cells[2].Value), out severity);
                rules.Add(new Rule { Id = id, Name = Convert.ToString(row.Cells[1].Value), Severity = severity,
                                     Expression = Convert.ToString(row.Cells[3].Value) });
                string oldId = row.Tag as string;
                if (oldId != null && oldId != id)
                {
                    RenamedRuleIds[oldId] = id;
                }
            }
            Utilities.Analyzer.Settings.Rules = rules;
            Utilities.Analyzer.SaveSettings();
        }
    }
}
