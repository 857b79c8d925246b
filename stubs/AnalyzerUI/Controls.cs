// A small working replacement for the analyzer library's project controls: the five tab pages of the
// window (files, rules, options, messages, summary) and the host interface that the messages call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace AnalyzerUI
{
    public enum DisplayMode { Project }

    public class ConfigureRuleEventArgs : EventArgs
    {
        public ConfigureRuleEventArgs(string ruleId)
        {
            RuleId = ruleId;
        }

        public string RuleId { get; }
    }

    /// <summary>What the analyzer needs of the application that hosts it.</summary>
    public interface IAnalyzerHostApplication
    {
        bool CanEditSequenceFiles { get; }
        ITSFileHolder OpenAndPrepareToEditSequenceFile(string sequenceFilePath, string undoItemDescription, out UndoItemCreator undoItemCreator);
        bool PrepareToEditSequenceFile(ITSFileHolder sequenceFileHolder, string undoItemDescription, out UndoItemCreator undoItemCreator);
        void EndEditToSequenceFile(ITSFileHolder sequenceFileHolder, UndoItemCreator undoItemCreator);
        void GotoAnalyzerMessageLocations(Locations locations);
    }

    /// <summary>A tab page's view of the open project; edits mark the project modified.</summary>
    public class ProjectControl : UserControl, IHelpSupport
    {
        private readonly int mHelpId;
        protected Project mProject;

        protected ProjectControl(int helpId)
        {
            mHelpId = helpId;
        }

        public event EventHandler Modified;

        public bool ReadOnly { get; set; }
        public int HelpID { get { return mHelpId; } }
        public string HelpFilePath { get { return string.Empty; } }

        public void Initialize()
        {
            Utilities.LocalizeStrings(this, Utilities.ANALYZER_LOCSTRING_SECTION);
        }

        internal void Bind(Project project)
        {
            mProject = project;
            Enabled = project != null;
            Fill();
        }

        protected virtual void Fill()
        {
        }

        protected void OnModified()
        {
            mProject.IsModified = true;
            Modified?.Invoke(this, EventArgs.Empty);
        }

        protected static ListView NewListView(params string[] columnKeys)
        {
            var listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            foreach (string key in columnKeys)
            {
                listView.Columns.Add(Utilities.LocalizeString(key), 150);
            }
            return listView;
        }

        protected static void FillWidth(ListView listView)
        {
            int width = listView.ClientSize.Width / listView.Columns.Count;
            foreach (ColumnHeader column in listView.Columns)
            {
                column.Width = width;
            }
        }
    }

    public class ProjectFilesControl : ProjectControl
    {
        private readonly ListView mList = NewListView("COLUMN_ENTRY");
        private readonly FlowLayoutPanel mButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };

        public ProjectFilesControl() : base(9520)
        {
            AddButton("ADD_FILES_BUTTON", AddFiles);
            AddButton("ADD_FOLDER_BUTTON", AddFolder);
            AddButton("REMOVE_BUTTON", RemoveSelected);
            Controls.Add(mList);
            Controls.Add(mButtons);
        }

        private void AddButton(string key, Action action)
        {
            var button = new Button { Text = key, AutoSize = true };
            button.Click += (sender, e) => { if (!ReadOnly) action(); };
            mButtons.Controls.Add(button);
        }

        public void ResizeColumnsToFillControl()
        {
            FillWidth(mList);
        }

        protected override void Fill()
        {
            mList.Items.Clear();
            if (mProject != null)
            {
                mList.Items.AddRange(mProject.Entries.Select(entry => new ListViewItem(entry)).ToArray());
            }
        }

        private void AddEntries(IEnumerable<string> paths)
        {
            var added = paths.Where(path => !mProject.Entries.Contains(path)).ToList();
            if (added.Count > 0)
            {
                mProject.Entries.AddRange(added);
                Fill();
                OnModified();
            }
        }

        private void AddFiles()
        {
            using (var dialog = new OpenFileDialog { Multiselect = true })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    AddEntries(dialog.FileNames);
                }
            }
        }

        private void AddFolder()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    AddEntries(new[] { dialog.SelectedPath });
                }
            }
        }

        private void RemoveSelected()
        {
            if (mList.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in mList.SelectedItems)
                {
                    mProject.Entries.Remove(item.Text);
                }
                Fill();
                OnModified();
            }
        }
    }

    /// <summary>The system rules, each checked while the project keeps it on.</summary>
    public class ProjectRulesControl : ProjectControl
    {
        private readonly ListView mList = NewListView("COLUMN_ID", "COLUMN_NAME", "COLUMN_SEVERITY", "COLUMN_EXPRESSION");

        public ProjectRulesControl() : base(9521)
        {
            mList.CheckBoxes = true;
            mList.ItemChecked += List_ItemChecked;
            Controls.Add(mList);
        }

        public void ResizeColumnsToFillControl()
        {
            FillWidth(mList);
        }

        protected override void Fill()
        {
            mList.Items.Clear();
            if (mProject != null)
            {
                foreach (Rule rule in Utilities.Analyzer.Settings.Rules)
                {
                    var item = new ListViewItem(new[] { rule.Id, rule.Name, rule.Severity.ToString(), rule.Expression });
                    item.Checked = !mProject.DisabledRuleIds.Contains(rule.Id);
                    mList.Items.Add(item);
                }
            }
        }

        private void List_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            string id = e.Item.Text;
            // Only a change of the project's state counts: filling the list checks items too.
            if (mProject == null || ReadOnly || e.Item.Checked != mProject.DisabledRuleIds.Contains(id))
            {
                return;
            }
            if (e.Item.Checked)
            {
                mProject.DisabledRuleIds.Remove(id);
            }
            else
            {
                mProject.DisabledRuleIds.Add(id);
            }
            OnModified();
        }

        /// <summary>Reloads the system rules; a rule the project turned off stays off under its new id.</summary>
        public void RefreshRules(IDictionary<string, string> renamedRuleIds)
        {
            if (mProject != null)
            {
                var renamed = mProject.DisabledRuleIds.Where(renamedRuleIds.ContainsKey).ToList();
                foreach (string oldId in renamed)
                {
                    mProject.DisabledRuleIds[mProject.DisabledRuleIds.IndexOf(oldId)] = renamedRuleIds[oldId];
                }
                Fill();
                if (renamed.Count > 0)
                {
                    OnModified();
                }
            }
        }

        public void GotoRule(string ruleId)
        {
            foreach (ListViewItem item in mList.Items)
            {
                item.Selected = item.Text == ruleId;
                if (item.Selected)
                {
                    item.Focused = true;
                    item.EnsureVisible();
                }
            }
            mList.Focus();
        }
    }

    public class ProjectOptionsControl : ProjectControl
    {
        private readonly CheckBox mIncludeSubdirectories = new CheckBox { Text = "INCLUDE_SUBDIRECTORIES", AutoSize = true, Top = 8, Left = 8 };

        public ProjectOptionsControl() : base(9522)
        {
            mIncludeSubdirectories.CheckedChanged += (sender, e) =>
            {
                if (mProject != null && mProject.IncludeSubdirectories != mIncludeSubdirectories.Checked)
                {
                    mProject.IncludeSubdirectories = mIncludeSubdirectories.Checked;
                    OnModified();
                }
            };
            Controls.Add(mIncludeSubdirectories);
        }

        protected override void Fill()
        {
            mIncludeSubdirectories.Checked = mProject != null && mProject.IncludeSubdirectories;
            mIncludeSubdirectories.Enabled = !ReadOnly;
        }
    }

    public class ProjectMessagesControl : ProjectControl
    {
        private readonly ListView mList = NewListView("COLUMN_SEVERITY", "COLUMN_RULE", "COLUMN_TEXT", "COLUMN_FILE", "COLUMN_LINE");
        private IAnalyzerHostApplication mHost;

        public ProjectMessagesControl() : base(9523)
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add(Utilities.LocalizeString("CONFIGURE_RULE_MENU_ITEM"), null, (sender, e) =>
            {
                if (mList.SelectedItems.Count > 0)
                {
                    ConfigureRule?.Invoke(this, new ConfigureRuleEventArgs(Selected.First().RuleId));
                }
            });
            menu.Items.Add(Utilities.LocalizeString("DELETE_MESSAGES_MENU_ITEM"), null, (sender, e) => DeleteSelected());
            mList.ContextMenuStrip = menu;
            mList.DoubleClick += (sender, e) =>
            {
                if (mList.SelectedItems.Count > 0)
                {
                    AnalyzerMessage message = Selected.First();
                    mHost.GotoAnalyzerMessageLocations(new Locations(message.File, message.Line));
                }
            };
            mList.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Delete) DeleteSelected(); };
            mList.SelectedIndexChanged += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(mList);
        }

        public event EventHandler<ConfigureRuleEventArgs> ConfigureRule;
        internal event EventHandler SelectionChanged;

        public DisplayMode DisplayMode { get; set; }

        internal int SelectedCount
        {
            get { return mList.SelectedItems.Count; }
        }

        private IEnumerable<AnalyzerMessage> Selected
        {
            get { return mList.SelectedItems.Cast<ListViewItem>().Select(item => (AnalyzerMessage)item.Tag); }
        }

        public void Initialize(IAnalyzerHostApplication host, Project project)
        {
            mHost = host;
            Initialize();
            Bind(project);
        }

        protected override void Fill()
        {
            mList.Items.Clear();
            if (mProject != null)
            {
                AddMessages(mProject.Messages);
            }
        }

        internal void AddMessages(IEnumerable<AnalyzerMessage> messages)
        {
            mList.Items.AddRange(messages.Select(message => new ListViewItem(new[]
            {
                message.Severity.ToString(), message.RuleId, message.Text, message.File, message.Line.ToString()
            }) { Tag = message }).ToArray());
        }

        private void DeleteSelected()
        {
            var selected = Selected.ToList();
            if (selected.Count > 0)
            {
                mProject.Messages.RemoveAll(selected.Contains);
                Fill();
                OnModified();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class ProjectAnalysisSummaryControl : ProjectControl
    {
        private readonly Label mSummary = new Label { Dock = DockStyle.Fill };

        public ProjectAnalysisSummaryControl() : base(9524)
        {
            Controls.Add(mSummary);
        }

        protected override void Fill()
        {
            ShowCounts(new AnalyzerMessage[0], 0);
        }

        internal void ShowCounts(ICollection<AnalyzerMessage> messages, int files)
        {
            mSummary.Text = Utilities.LocalizeString("SUMMARY_TEXT")
                .Replace("%1", messages.Count(message => message.Severity == Severity.Error).ToString())
                .Replace("%2", messages.Count(message => message.Severity == Severity.Warning).ToString())
                .Replace("%3", messages.Count(message => message.Severity == Severity.Information).ToString())
                .Replace("%4", files.ToString());
        }
    }
}
