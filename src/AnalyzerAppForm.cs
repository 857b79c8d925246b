/*
 * Hosts the analyzer user interface in a Windows form and implements IAnalyzerHostApplication
 * without supporting sequence editing. After construction, Initialize sets up the child controls,
 * localizes strings, applies the command line, makes sure a project exists, and attaches the Load
 * and resize handlers. Menu and toolbar handlers forward their work to mAnalyzerManager. The
 * manager's BeginAnalysis, EndAnalysis, Refreshed, StatusUpdated and MessageUpdateTimerTick events
 * call EnableControls and RefreshTitle, so the title, command states and status bar follow the
 * project and analysis state. ExitCode collects the most severe result reported during the run.
 */
using AnalyzerUI;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using System;
using System.IO;
using System.Windows.Forms;

namespace AnalyzerApp
{
    public partial class AnalyzerAppForm : Form, IAnalyzerHostApplication
    {
        /// <summary>
        /// Negative values mark failures to start or to accept arguments, zero is success, and
        /// positive values report findings; the ExitCode setter relies on this ordering because a
        /// lower number counts as more severe.
        /// </summary>
        internal enum ExitStatusOptions : int
        {
            RefusedToInitialize = -3,
            InvalidPaths = -2,
            InvalidFlags = -1,
            Success = 0,
            ReportErrors = 1,
            ReportWarnings = 2,
        }

        /// <summary>
        /// Starts at the default value 0, which is Success, and changes only through the ExitCode
        /// setter.
        /// </summary>
        ExitStatusOptions m_exitCode;

        /// <summary>
        /// Only builds the designer controls; the project, localization, images and event wiring
        /// are set up by Initialize.
        /// </summary>
        public AnalyzerAppForm()
        {
            InitializeComponent();
        }

        #region IAnalyzerHostApplication

        public bool CanEditSequenceFiles
        {
            get
            {
                return false; // Sequence editing isn't implemented in this application.
            }
        }

        /// <summary>
        /// Always throws NotSupportedException, as do the next two members, matching
        /// CanEditSequenceFiles returning false; the out parameter is never assigned because the
        /// method never returns normally.
        /// </summary>
        public ITSFileHolder OpenAndPrepareToEditSequenceFile(string sequenceFilePath, string undoItemDescription, out UndoItemCreator undoItemCreator)
        {
            throw new System.NotSupportedException();
        }

        public bool PrepareToEditSequenceFile(ITSFileHolder sequenceFileHolder, string undoItemDescription, out UndoItemCreator undoItemCreator)
        {
            throw new System.NotSupportedException();
        }

        public void EndEditToSequenceFile(ITSFileHolder sequenceFileHolder, UndoItemCreator undoItemCreator)
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Keeps the most severe code: assigning Success is ignored, the first non-success value is
        /// stored, and after that the smaller number wins. For example, ReportWarnings (2) followed
        /// by ReportErrors (1) gives 1, and a later InvalidPaths (-2) gives -2. Once a non-success
        /// code is stored, the value can never return to Success.
        /// </summary>
        internal ExitStatusOptions ExitCode
        {
            get
            {
                return m_exitCode;
            }
            set
            {
                if (value == ExitStatusOptions.Success)
                    return;

                if (m_exitCode == ExitStatusOptions.Success)
                    m_exitCode = value;
                else
                    m_exitCode = (ExitStatusOptions)Math.Min((int)m_exitCode, (int)value);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters here: the child controls are initialized before the command-line processor
        /// receives the manager and this form, and a project is created only afterwards if none was
        /// opened. This lets EnableControls see a project on the first pass.
        /// </summary>
        public void Initialize(string[] args)
        {
            mProjectFilesControl.Initialize();
            mProjectRulesControl.Initialize();
            // The messages control receives this form as its host, which is how
            // GotoAnalyzerMessageLocations can be reached; the second argument is passed as null.
            mProjectMessagesControl.Initialize(this, null);
            mProjectAnalysisSummaryControl.Initialize();
            mProjectOptionsControl.Initialize();

            // Localize non-generated strings.
            Utilities.LocalizeStrings(this, "TESTSTAND_ANALYZER_APP");

            // The icon and the images below are loaded at runtime through Utilities rather than
            // from the designer resources.
            Icon = Utilities.GetIcon("NI_Analyzer\\AnalyzerApp.ico");
            InitializeImages();

            CommandLineProcessor commandLineProcessor = new CommandLineProcessor();
            commandLineProcessor.Process(args, mAnalyzerManager, this);

            // The command line may have already opened a project; a new one is created only when
            // it did not.
            if (mAnalyzerManager.Project == null)
            {
                mAnalyzerManager.NewProject();
            }

            EnableControls();

            // The most-recently-used list is given the File menu and the start separator as its
            // anchor.
            mAnalyzerManager.InitializeMruFileList(mFileToolStripMenuItem, mMRUFileListStartSeparator);

            // Load event handlers
            Load += new EventHandler(Load_EventHandler);
            // Both SizeChanged and Resize are attached to the same handler, so a single resize can
            // trigger column fitting more than once.
            SizeChanged += new EventHandler(ResizeControlsToFit_EventHandler);
            Resize += new EventHandler(ResizeControlsToFit_EventHandler);
        }

        /// <summary>
        /// Refits only the files and rules grids; the other tab controls rely on docking.
        /// </summary>
        private void ResizeControlsToFit_EventHandler(object sender, EventArgs e)
        {
            mProjectFilesControl.ResizeColumnsToFillControl();
            mProjectRulesControl.ResizeColumnsToFillControl();
        }

        /// <summary>
        /// Fits the columns once at the form's first size, then lets the manager complete the
        /// initialization that was deferred until Load.
        /// </summary>
        private void Load_EventHandler(object sender, EventArgs e)
        {
            this.ResizeControlsToFit_EventHandler(this, EventArgs.Empty);
            this.mAnalyzerManager.FinalizeInitialization(EventArgs.Empty);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each menu item and toolbar button gets its own GetImage call, even when a pair uses the
        /// same icon file.
        /// </summary>
        private void InitializeImages()
        {
            mStartAnalysisMenuItem.Image = Utilities.GetImage("NI_Analyzer\\StartAnalysis.ico");
            mStartAnalysisButton.Image = Utilities.GetImage("NI_Analyzer\\StartAnalysis.ico");
            mStopAnalysisButton.Image = Utilities.GetImage("NI_Analyzer\\StopAnalysis.ico");
            mStopAnalysisMenuItem.Image = Utilities.GetImage("NI_Analyzer\\StopAnalysis.ico");
            mGenerateReportMenuItem.Image = Utilities.GetImage("NI_Analyzer\\SaveReport.ico");

            mNewProjectButton.Image = Utilities.GetImage("NI_Analyzer\\NewProject.ico");
            mOpenProjectButton.Image = Utilities.GetImage("NI_Analyzer\\OpenProject.ico");
            mSaveProjectButton.Image = Utilities.GetImage("NI_Analyzer\\SaveProject.ico");

            mNewProjectToolStripMenuItem.Image = Utilities.GetImage("NI_Analyzer\\NewProject.ico");
            mOpenProjectToolStripMenuItem.Image = Utilities.GetImage("NI_Analyzer\\OpenProject.ico");
            mSaveProjectToolStripMenuItem.Image = Utilities.GetImage("NI_Analyzer\\SaveProject.ico");

            mShowHelpMenuItem.Image = Utilities.GetImage("NI_Analyzer\\help.ico");
            mShowTestStandHelpMenuItem.Image = Utilities.GetImage("NI_Analyzer\\help_contents.ico");
        }

        /// <summary>
        /// Fills the localized APP_TITLE template: %1 becomes " (64-bit) " in a 64-bit process and
        /// a single space otherwise, and %2 becomes the project name. For example, a modified
        /// project in a 64-bit process gets the 64-bit text plus its name, with "*" added at the
        /// very end.
        /// </summary>
        private void RefreshTitle()
        {
            string title = Utilities.LocalizeString("APP_TITLE", "TESTSTAND_ANALYZER_APP");
            title = title.Replace("%1", (Environment.Is64BitProcess) ? " (64-bit) " : " ");
            title = title.Replace("%2", mAnalyzerManager.ProjectName);
            if (mAnalyzerManager.ProjectIsModified)
            {
                title += "*";
            }
            Text = title;
        }

        /// <summary>
        /// Without a project, isAnalyzing and isStopPending are forced to false, so the manager's
        /// analysis flags are read only when a project exists. Start and Stop toggle visibility:
        /// Start shows only when a project is idle, and Stop shows only while analysis runs, so
        /// with no project both are hidden. Stop is disabled once a stop is pending, which blocks
        /// repeated requests.
        /// </summary>
        private void EnableControls()
        {
            bool hasProject = (mAnalyzerManager.Project != null);
            bool isAnalyzing = hasProject && mAnalyzerManager.IsAnalyzing;
            bool isStopPending = hasProject && mAnalyzerManager.IsStopPending;

            // "Edit" Menu
            mRulesEditorButton.Enabled = !isAnalyzing;
            mRulesEditorMenuItem.Enabled = !isAnalyzing;
            mOptionsMenuItem.Enabled = !isAnalyzing;

            // "File" Menu
            mOpenProjectToolStripMenuItem.Enabled = !isAnalyzing;
            mOpenProjectButton.Enabled = !isAnalyzing;
            mNewProjectToolStripMenuItem.Enabled = !isAnalyzing;
            mNewProjectButton.Enabled = !isAnalyzing;

            // "Project" Menu
            mStartAnalysisMenuItem.Enabled = (!isAnalyzing) && hasProject;
            mStartAnalysisButton.Visible = (!isAnalyzing) && hasProject;
            mStartAnalysisButton.Enabled = (!isAnalyzing) && hasProject;
            mStopAnalysisMenuItem.Enabled = isAnalyzing && !isStopPending;
            mStopAnalysisButton.Visible = isAnalyzing;
            mStopAnalysisButton.Enabled = isAnalyzing && !isStopPending;

            // Close and save depend only on having a project, so they stay enabled during
            // analysis.
            closeToolStripMenuItem.Enabled = hasProject;
            saveAsToolStripMenuItem.Enabled = hasProject;
            mSaveProjectToolStripMenuItem.Enabled = hasProject;
            mSaveProjectButton.Enabled = hasProject;
            mGenerateReportMenuItem.Enabled = (!isAnalyzing) && hasProject;
        }

        /// <summary>
        /// e.Cancel is set from CloseProject after base.OnClosing, so the project's answer decides
        /// whether the form closes; a false result keeps the form open.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = !mAnalyzerManager.CloseProject();
        }

        #region EventHandlers

        #region mRulesEditorButton

        private void mRulesEditorButton_Click(object sender, EventArgs e)
        {
            DisplayRulesEditor();
        }

        /// <summary>
        /// The modal dialog is disposed by the using block. Rules and title are refreshed only when
        /// the user confirms with OK, and the renamed rule ids are passed on so the rules control
        /// can update them.
        /// </summary>
        private void DisplayRulesEditor()
        {
            using (AnalyzerUI.RuleEditor.EditSystemRulesDialog dialog = new AnalyzerUI.RuleEditor.EditSystemRulesDialog())
            {
                dialog.Initialize();
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    mProjectRulesControl.RefreshRules(dialog.RenamedRuleIds);
                    RefreshTitle();
                }
            }
        }

        #endregion

        #region mNewProjectButton / mNewProjectToolStripMenuItem

        /// <summary>
        /// The new, open, close and save handlers do not refresh the UI themselves; EnableControls
        /// and RefreshTitle run from the manager event handlers further down.
        /// </summary>
        private void mNewProjectButton_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.NewProject();
        }

        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.NewProject();
        }

        #endregion

        #region mOpenProjectButton / mOpenProjectToolStripMenuItem

        private void mOpenProjectButton_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.OpenProject();
        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.OpenProject();
        }

        #endregion

        #region closeToolStripMenuItem_Click

        /// <summary>
        /// The result of CloseProject is ignored here, unlike in OnClosing, where it can cancel the
        /// close.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.CloseProject();
        }

        #endregion

        #region saveToolStripMenuItem_Click / mSaveProjectButton_Click

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.SaveProject();
        }

        private void mSaveProjectButton_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.SaveProject();
        }

        #endregion

        #region saveAsToolStripMenuItem_Click

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.SaveAsProject();
        }

        #endregion

        #region exitToolStripMenuItem_Click

        /// <summary>
        /// Close passes through OnClosing, so exiting is subject to the same CloseProject check.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region mAnalyzerManager_MessageUpdateTimerTick

        /// <summary>
        /// Refreshing the title on each tick keeps the modified marker in step with changes made
        /// while messages update.
        /// </summary>
        private void mAnalyzerManager_MessageUpdateTimerTick(object sender, EventArgs e)
        {
            RefreshTitle();
        }

        #endregion

        #region mAnalyzerManager_BeginAnalysis

        /// <summary>
        /// Controls are disabled first, then the Messages tab is selected so results are visible as
        /// they arrive.
        /// </summary>
        private void mAnalyzerManager_BeginAnalysis(object sender, EventArgs e)
        {
            EnableControls();
            mTabControl.SelectedTab = mMessagesTabPage;
        }

        #endregion

        #region mAnalyzerManager_EndAnalysis

        private void mAnalyzerManager_EndAnalysis(object sender, EventArgs e)
        {
            EnableControls();
        }

        #endregion

        #region mAnalyzerManager_Refreshed

        /// <summary>
        /// The tab control is hidden whenever there is no project, then titles and command states
        /// are recomputed.
        /// </summary>
        private void mAnalyzerManager_Refreshed(object sender, EventArgs e)
        {
            RefreshTitle();
            mTabControl.Visible = mAnalyzerManager.Project != null;
            EnableControls();
        }

        #endregion

        #region mStartAnalysisMenuItem_Click / mAnalyzeButton_click

        private void mStartAnalysisMenuItem_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.StartAnalysis();
        }

        private void mAnalyzeButton_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.StartAnalysis();
        }

        #endregion

        #region mStopAnalysisMenuItem_Click / mStopAnalysisButton_Click

        private void mStopAnalysisMenuItem_Click(object sender, EventArgs e)
        {
            StopAnalysis();
        }

        private void mStopAnalysisButton_Click(object sender, EventArgs e)
        {
            StopAnalysis();
        }

        /// <summary>
        /// Shared by the menu item and the button, so both stop the analysis the same way.
        /// </summary>
        private void StopAnalysis()
        {
            mAnalyzerManager.StopAnalysis();
        }

        #endregion

        #region mProjectRulesControl_Modified

        private void mProjectRulesControl_Modified(object sender, EventArgs e)
        {
            RefreshTitle();
        }

        #endregion

        #region mProjectFilesControl_Modified

        private void mProjectFilesControl_Modified(object sender, EventArgs e)
        {
            RefreshTitle();
        }

        #endregion

        #region mProjectMessagesControl_Modified

        private void mProjectMessagesControl_Modified(object sender, EventArgs e)
        {
            RefreshTitle();
        }

        #endregion

        #region GotoAnalyzerMessageLocations

        /// <summary>
        /// Looks for SeqEdit.exe in the TestStand binary directory. If it is missing, the localized
        /// error with %1 replaced by the full path is shown and no navigation happens; otherwise
        /// the locations are opened in that executable, passing 0 as the second argument.
        /// </summary>
        public void GotoAnalyzerMessageLocations(Locations locations)
        {
            string SeqEditPath = Path.Combine(Utilities.Engine.GetTestStandPath(TestStandPaths.TestStandPathConstants_SubdirectoryPath_BinaryPath), "SeqEdit.exe");
            if (!File.Exists(SeqEditPath))
            {
                string Prefix = Utilities.LocalizeString("SEQEDIT_NOT_FOUND", "TESTSTAND_ANALYZER_APP");
                string ErrorMessage = Prefix.Replace("%1", SeqEditPath);
                Utilities.ShowMessageBox(ErrorMessage, MessageBoxIcon.Error);
                return;
            }

            locations.GotoLocationInApplication(SeqEditPath, 0);
        }

        #endregion

        #region mProjectMessagesControl_ConfigureRule

        /// <summary>
        /// The Rules tab is selected before GotoRule so the rule is brought up on a visible page.
        /// </summary>
        private void mProjectMessagesControl_ConfigureRule(object sender, ConfigureRuleEventArgs e)
        {
            mTabControl.SelectedTab = mRulesTabPage;
            mProjectRulesControl.GotoRule(e.RuleId);
        }

        #endregion

        #region mShowHelpMenuItem_Click

        /// <summary>
        /// The Files, Rules, Summary and Options controls provide their topic and file through
        /// IHelpSupport. The Messages tab uses a fixed topic id with an empty help file path. On
        /// any other tab, HelpID stays -1 and no help is shown.
        /// </summary>
        private void mShowHelpMenuItem_Click(object sender, EventArgs e)
        {
            NationalInstruments.TestStand.TSUtils.IHelpSupport helpParams = null;
            int HelpID = -1;
            string HelpFilePath = string.Empty;

            TabPage selectedTabPage = mTabControl.SelectedTab;

            if (selectedTabPage == mFilesTabPage)
            {
                helpParams = mProjectFilesControl;
            }
            else if (selectedTabPage == mRulesTabPage)
            {
                helpParams = mProjectRulesControl;
            }
            else if (selectedTabPage == mSummaryTabPage)
            {
                helpParams = mProjectAnalysisSummaryControl;
            }
            else if (selectedTabPage == mOptionsTabPage)
            {
                helpParams = mProjectOptionsControl;
            }

            if (helpParams != null)
            {
                HelpID = helpParams.HelpID;
                HelpFilePath = helpParams.HelpFilePath;
            }
            else if (selectedTabPage == mMessagesTabPage)
            {
                HelpID = 9523;
            }

            if (HelpID != -1)
            {
                Utilities.DisplayHelpTopic(HelpFilePath, HelpID);
            }
        }

        /// <summary>
        /// The dialog's result is not checked, and nothing in this form is refreshed after it
        /// closes.
        /// </summary>
        private void mOptionsMenuItem_Click(object sender, EventArgs e)
        {
            using (AnalyzerOptionsDialog optionsDialog = new AnalyzerOptionsDialog())
            {
                optionsDialog.Initialize();
                optionsDialog.ShowDialog();
            }
        }

        private void mGenerateReportMenuItem_Click(object sender, EventArgs e)
        {
            mAnalyzerManager.GenerateReport();
        }

        #endregion

        #region mShowTestStandHelpMenuItem_Click

        /// <summary>
        /// The help file path is built by appending a fixed relative path to the TestStand root;
        /// all other arguments are empty strings.
        /// </summary>
        private void mShowTestStandHelpMenuItem_Click(object sender, EventArgs e)
        {
            string HelpPath = Utilities.Engine.GetTestStandPath(TestStandPaths.TestStandPathConstants_SubdirectoryPath_RootPath) + "\\Doc\\Help\\TSHelp.chm";
            Utilities.Engine.DisplayHelpFile(string.Empty,
                HelpPath,
                "",
                "",
                "",
                ""
            );
        }

        #endregion

        #region mAboutAnalyzerMenuItem_Click

        /// <summary>
        /// %1 in the localized about text is replaced by the engine's version string.
        /// </summary>
        private void mAboutAnalyzerMenuItem_Click(object sender, EventArgs e)
        {
            string AboutString = Utilities.LocalizeString("ABOUT_DIALOG_TEXT", "TESTSTAND_ANALYZER_APP");
            AboutString = AboutString.Replace("%1", Utilities.Engine.VersionString);
            Utilities.ShowMessageBox(AboutString);
        }

        #endregion

        private void mRulesEditorMenuItem_Click(object sender, EventArgs e)
        {
            DisplayRulesEditor();
        }

        /// <summary>
        /// Command states are updated before the manager fills the status labels and the progress
        /// bar.
        /// </summary>
        private void mAnalyzerManager_StatusUpdated(object sender, EventArgs e)
        {
            EnableControls();

            mAnalyzerManager.UpdateStatusBar(mStatusToolStripLabel, mEnvironmentLabel, mNumSelectedMessagesStatusLabel, mNumMessagesStatusLabel, mNumFilesStatusLabel, this.mAnalysisProgressBar);
        }

        private void mProjectMessagesControl_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #endregion
    }
}
