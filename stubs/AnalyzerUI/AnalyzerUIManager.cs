// A small working replacement for the analyzer library's AnalyzerUIManager: the open project, its file,
// the recent projects, the analysis (one file per timer tick), the report and the status bar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using NationalInstruments.TestStand.Interop.API;

namespace AnalyzerUI
{
    public class AnalyzerUIManager : Component
    {
        private const int MaxRecentProjects = 10;
        private static readonly XmlSerializer sReportSerializer
            = new XmlSerializer(typeof(List<AnalyzerMessage>), new XmlRootAttribute("Report"));

        private readonly Timer mTimer = new Timer { Interval = 50 };
        private readonly List<ToolStripItem> mRecentItems = new List<ToolStripItem>();
        private Project mProject;
        private Queue<string> mPendingFiles = new Queue<string>();
        private int mFileCount;
        private Severity mLastSeverity = Severity.Information;
        private ProjectFilesControl mFilesControl;
        private ProjectMessagesControl mMessagesControl;
        private ToolStripMenuItem mFileMenu;
        private ToolStripSeparator mRecentStart;

        public AnalyzerUIManager(IContainer container)
        {
            container.Add(this);
            mTimer.Tick += Timer_Tick;
        }

        public event EventHandler BeginAnalysis;
        public event EventHandler EndAnalysis;
        public event EventHandler EndOpenProject;
        public event EventHandler EndGenerateReport;
        public event EventHandler EndSave;
        public event EventHandler EndInitialization;
        public event EventHandler Refreshed;
        public event EventHandler StatusUpdated;
        public event EventHandler MessageUpdateTimerTick;

        public ProjectAnalysisSummaryControl AnalysisSummaryControl { get; set; }

        public ProjectFilesControl FilesControl
        {
            get { return mFilesControl; }
            set
            {
                mFilesControl = value;
                value.Modified += (sender, e) => StatusUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public ProjectOptionsControl OptionsControl { get; set; }
        public ProjectRulesControl RulesControl { get; set; }

        public ProjectMessagesControl MessagesControl
        {
            get { return mMessagesControl; }
            set
            {
                mMessagesControl = value;
                value.SelectionChanged += (sender, e) => StatusUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public Project Project
        {
            get { return mProject; }
        }

        public string ProjectName
        {
            get
            {
                if (mProject == null)
                {
                    return string.Empty;
                }
                return mProject.FilePath == null ? Utilities.LocalizeString("UNTITLED_PROJECT") : Path.GetFileName(mProject.FilePath);
            }
        }

        public bool ProjectIsModified
        {
            get { return mProject != null && mProject.IsModified; }
        }

        /// <summary>The file's ReadOnly attribute, checked here since root may write such a file.</summary>
        public bool ProjectIsReadOnly
        {
            get
            {
                return mProject != null && mProject.FilePath != null && File.Exists(mProject.FilePath) &&
                       (File.GetAttributes(mProject.FilePath) & FileAttributes.ReadOnly) != 0;
            }
        }

        public bool IsAnalyzing { get; private set; }
        public bool IsStopPending { get; private set; }

        private static string ProjectFilter
        {
            get { return Utilities.LocalizeString("PROJECT_FILE_FILTER"); }
        }

        public void FinalizeInitialization(EventArgs e)
        {
            mTimer.Start();
            EndInitialization?.Invoke(this, e);
        }

        private void SetProject(Project project)
        {
            mProject = project;
            IsAnalyzing = false;
            mPendingFiles.Clear();
            foreach (ProjectControl control in new ProjectControl[] { FilesControl, RulesControl, OptionsControl, MessagesControl, AnalysisSummaryControl })
            {
                control?.Bind(project);
            }
            Refreshed?.Invoke(this, EventArgs.Empty);
            StatusUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void NewProject()
        {
            if (CloseProject())
            {
                SetProject(new Project());
            }
        }

        /// <summary>Asks to save a modified project first; false when the user cancels.</summary>
        public bool CloseProject()
        {
            if (mProject == null)
            {
                return true;
            }
            if (mProject.IsModified)
            {
                DialogResult answer = Utilities.ShowMessageBox(Utilities.LocalizeString("SAVE_CHANGES_PROMPT").Replace("%1", ProjectName),
                                                               MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel);
                if (answer == DialogResult.Cancel || (answer == DialogResult.Yes && !SaveProject()))
                {
                    return false;
                }
            }
            SetProject(null);
            return true;
        }

        public void OpenProject()
        {
            using (var dialog = new OpenFileDialog { Filter = ProjectFilter })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    OpenProject(dialog.FileName, true);
                }
            }
        }

        /// <summary>Opens the project file; showErrors false keeps a failed open silent (command line).</summary>
        public void OpenProject(string path, bool showErrors)
        {
            try
            {
                path = Path.GetFullPath(path);
                if (CloseProject())
                {
                    Project project = Project.Load(path);
                    AddRecentProject(path);
                    SetProject(project);
                }
            }
            catch (Exception e)
            {
                if (showErrors)
                {
                    Utilities.DisplayException(e);
                }
            }
            EndOpenProject?.Invoke(this, EventArgs.Empty);
        }

        public bool SaveProject()
        {
            if (mProject == null)
            {
                return false;
            }
            if (mProject.FilePath == null)
            {
                return SaveAsProject();
            }
            return SaveOrReport();
        }

        public bool SaveAsProject()
        {
            if (mProject == null)
            {
                return false;
            }
            using (var dialog = new SaveFileDialog { Filter = ProjectFilter })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                string oldPath = mProject.FilePath;
                mProject.FilePath = dialog.FileName;
                if (SaveOrReport())
                {
                    AddRecentProject(dialog.FileName);
                    return true;
                }
                mProject.FilePath = oldPath;
                return false;
            }
        }

        private bool SaveOrReport()
        {
            if (SaveProjectNoDialogs())
            {
                return true;
            }
            Utilities.ShowMessageBox(Utilities.LocalizeString("CANNOT_WRITE_PROJECT").Replace("%1", mProject.FilePath), MessageBoxIcon.Error);
            return false;
        }

        /// <summary>Writes the project to its file; false when it has none or can't write it.</summary>
        public bool SaveProjectNoDialogs()
        {
            bool saved = false;
            try
            {
                if (mProject != null && mProject.FilePath != null && !ProjectIsReadOnly)
                {
                    mProject.Save(mProject.FilePath);
                    mProject.IsModified = false;
                    saved = true;
                    Refreshed?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
            EndSave?.Invoke(this, EventArgs.Empty);
            return saved;
        }

        public void ClearMessages()
        {
            if (mProject != null)
            {
                mProject.Messages.Clear();
                MessagesControl?.Bind(mProject);
            }
        }

        public void InitializeMruFileList(ToolStripMenuItem fileMenu, ToolStripSeparator startSeparator)
        {
            mFileMenu = fileMenu;
            mRecentStart = startSeparator;
            FillRecentProjects();
        }

        private void AddRecentProject(string path)
        {
            List<string> recent = Utilities.Analyzer.Settings.RecentProjects;
            recent.Remove(path);
            recent.Insert(0, path);
            if (recent.Count > MaxRecentProjects)
            {
                recent.RemoveRange(MaxRecentProjects, recent.Count - MaxRecentProjects);
            }
            Utilities.Analyzer.SaveSettings();
            FillRecentProjects();
        }

        /// <summary>The recent projects, newest first, as items after the start separator.</summary>
        private void FillRecentProjects()
        {
            if (mFileMenu == null)
            {
                return;
            }
            foreach (ToolStripItem item in mRecentItems)
            {
                mFileMenu.DropDownItems.Remove(item);
            }
            mRecentItems.Clear();
            int index = mFileMenu.DropDownItems.IndexOf(mRecentStart);
            foreach (string path in Utilities.Analyzer.Settings.RecentProjects)
            {
                var item = new ToolStripMenuItem((mRecentItems.Count + 1) + " " + path);
                item.Click += (sender, e) => OpenProject(path, true);
                mRecentItems.Add(item);
                mFileMenu.DropDownItems.Insert(index + mRecentItems.Count, item);
            }
        }

        /// <summary>Queues every file of the project's entries; the timer analyzes one per tick.</summary>
        public void StartAnalysis()
        {
            if (IsAnalyzing)
            {
                return;
            }
            if (mProject == null)
            {
                EndAnalysis?.Invoke(this, EventArgs.Empty);
                return;
            }
            mPendingFiles = new Queue<string>(mProject.Entries.SelectMany(entry => Directory.Exists(entry)
                ? Directory.GetFiles(entry, "*", mProject.IncludeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                : new[] { entry }));
            mFileCount = mPendingFiles.Count;
            ClearMessages();
            IsAnalyzing = true;
            IsStopPending = false;
            BeginAnalysis?.Invoke(this, EventArgs.Empty);
            StatusUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void StopAnalysis()
        {
            if (IsAnalyzing)
            {
                IsStopPending = true;
                StatusUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (IsAnalyzing && !IsStopPending && mPendingFiles.Count > 0)
            {
                List<AnalyzerMessage> messages = Utilities.Analyzer.AnalyzeFile(mPendingFiles.Dequeue(), mProject.DisabledRuleIds);
                mProject.Messages.AddRange(messages);
                MessagesControl?.AddMessages(messages);
            }
            MessageUpdateTimerTick?.Invoke(this, e);
            if (IsAnalyzing && (IsStopPending || mPendingFiles.Count == 0))
            {
                FinishAnalysis();
            }
            else if (IsAnalyzing)
            {
                StatusUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>EndAnalysis comes last: a command line may close the window in it.</summary>
        private void FinishAnalysis()
        {
            IsAnalyzing = false;
            IsStopPending = false;
            mLastSeverity = mProject.Messages.Select(message => message.Severity).DefaultIfEmpty(Severity.Information).Max();
            AnalysisSummaryControl?.ShowCounts(mProject.Messages, mFileCount - mPendingFiles.Count);
            mPendingFiles.Clear();
            StatusUpdated?.Invoke(this, EventArgs.Empty);
            EndAnalysis?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The most severe message of the last analysis, kept after the project closes.</summary>
        public OutputMessageSeverityTypes GetProjectMessageSeverity()
        {
            return (OutputMessageSeverityTypes)mLastSeverity;
        }

        public void GenerateReport()
        {
            using (var dialog = new SaveFileDialog { Filter = Utilities.LocalizeString("REPORT_FILE_FILTER") })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        GenerateReportUsingPath(dialog.FileName);
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        Utilities.DisplayException(e);
                    }
                }
            }
        }

        /// <summary>Writes the project's messages as XML; an unwritable path throws UnauthorizedAccessException.</summary>
        public void GenerateReportUsingPath(string path)
        {
            try
            {
                using (var writer = new StreamWriter(path))
                {
                    sReportSerializer.Serialize(writer, mProject == null ? new List<AnalyzerMessage>() : mProject.Messages);
                }
            }
            catch (IOException e)
            {
                throw new UnauthorizedAccessException(e.Message, e);
            }
            finally
            {
                EndGenerateReport?.Invoke(this, EventArgs.Empty);
            }
        }

        public void UpdateStatusBar(ToolStripStatusLabel status, ToolStripStatusLabel environment, ToolStripStatusLabel selectedMessages,
                                    ToolStripStatusLabel messages, ToolStripStatusLabel files, ToolStripProgressBar progress)
        {
            int done = mFileCount - mPendingFiles.Count;
            status.Text = !IsAnalyzing ? Utilities.LocalizeString("STATUS_READY")
                        : IsStopPending ? Utilities.LocalizeString("STATUS_STOPPING")
                        : Utilities.LocalizeString("STATUS_ANALYZING").Replace("%1", done.ToString()).Replace("%2", mFileCount.ToString());
            environment.Text = Utilities.LocalizeString("STATUS_ENVIRONMENT");
            selectedMessages.Text = Utilities.LocalizeString("STATUS_SELECTED_MESSAGES").Replace("%1", (MessagesControl?.SelectedCount ?? 0).ToString());
            messages.Text = Utilities.LocalizeString("STATUS_MESSAGES").Replace("%1", (mProject?.Messages.Count ?? 0).ToString());
            files.Text = Utilities.LocalizeString("STATUS_FILES").Replace("%1", (mProject?.Entries.Count ?? 0).ToString());
            progress.Visible = IsAnalyzing;
            progress.Maximum = Math.Max(mFileCount, 1);
            progress.Value = Math.Min(done, progress.Maximum);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
