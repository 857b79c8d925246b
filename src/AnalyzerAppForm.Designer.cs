namespace AnalyzerApp
{
    partial class AnalyzerAppForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyzerAppForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.mNewProjectButton = new System.Windows.Forms.ToolStripButton();
            this.mOpenProjectButton = new System.Windows.Forms.ToolStripButton();
            this.mSaveProjectButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mStartAnalysisButton = new System.Windows.Forms.ToolStripButton();
            this.mStopAnalysisButton = new System.Windows.Forms.ToolStripButton();
            this.mRulesEditorButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mStatusToolStripLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mEnvironmentLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mNumSelectedMessagesStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mNumMessagesStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mNumFilesStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mAnalysisProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mNewProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpenProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorItem = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMRUFileListStartSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mMRUFileListEndSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eDITMENUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRulesEditorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pROJECTMENUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mStartAnalysisMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mStopAnalysisMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mGenerateReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hELPMENUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowTestStandHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mAboutAnalyzerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMessagesTabPage = new System.Windows.Forms.TabPage();
            this.mProjectMessagesControl = new AnalyzerUI.ProjectMessagesControl();
            this.mRulesTabPage = new System.Windows.Forms.TabPage();
            this.mProjectRulesControl = new AnalyzerUI.ProjectRulesControl();
            this.mFilesTabPage = new System.Windows.Forms.TabPage();
            this.mProjectFilesControl = new AnalyzerUI.ProjectFilesControl();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.mOptionsTabPage = new System.Windows.Forms.TabPage();
            this.mProjectOptionsControl = new AnalyzerUI.ProjectOptionsControl();
            this.mSummaryTabPage = new System.Windows.Forms.TabPage();
            this.mProjectAnalysisSummaryControl = new AnalyzerUI.ProjectAnalysisSummaryControl();
            this.mAnalyzerManager = new AnalyzerUI.AnalyzerUIManager(this.components);
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.mMessagesTabPage.SuspendLayout();
            this.mRulesTabPage.SuspendLayout();
            this.mFilesTabPage.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.mOptionsTabPage.SuspendLayout();
            this.mSummaryTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNewProjectButton,
            this.mOpenProjectButton,
            this.mSaveProjectButton,
            this.toolStripSeparator1,
            this.mStartAnalysisButton,
            this.mStopAnalysisButton,
            this.mRulesEditorButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(852, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // mNewProjectButton
            // 
            this.mNewProjectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mNewProjectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mNewProjectButton.Name = "mNewProjectButton";
            this.mNewProjectButton.Size = new System.Drawing.Size(23, 22);
            this.mNewProjectButton.Text = "NEW_PROJECT_TOOL_ITEM";
            this.mNewProjectButton.Click += new System.EventHandler(this.mNewProjectButton_Click);
            // 
            // mOpenProjectButton
            // 
            this.mOpenProjectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mOpenProjectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mOpenProjectButton.Name = "mOpenProjectButton";
            this.mOpenProjectButton.Size = new System.Drawing.Size(23, 22);
            this.mOpenProjectButton.Text = "OPEN_PROJECT_TOOL_ITEM";
            this.mOpenProjectButton.Click += new System.EventHandler(this.mOpenProjectButton_Click);
            // 
            // mSaveProjectButton
            // 
            this.mSaveProjectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSaveProjectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mSaveProjectButton.Name = "mSaveProjectButton";
            this.mSaveProjectButton.Size = new System.Drawing.Size(23, 22);
            this.mSaveProjectButton.Text = "SAVE_PROJECT_TOOL_ITEM";
            this.mSaveProjectButton.Click += new System.EventHandler(this.mSaveProjectButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // mStartAnalysisButton
            // 
            this.mStartAnalysisButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mStartAnalysisButton.Name = "mStartAnalysisButton";
            this.mStartAnalysisButton.Size = new System.Drawing.Size(172, 22);
            this.mStartAnalysisButton.Text = "START_ANALYSIS_TOOL_ITEM";
            this.mStartAnalysisButton.Click += new System.EventHandler(this.mAnalyzeButton_Click);
            // 
            // mStopAnalysisButton
            // 
            this.mStopAnalysisButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mStopAnalysisButton.Name = "mStopAnalysisButton";
            this.mStopAnalysisButton.Size = new System.Drawing.Size(166, 22);
            this.mStopAnalysisButton.Text = "STOP_ANALYSIS_TOOL_ITEM";
            this.mStopAnalysisButton.Click += new System.EventHandler(this.mStopAnalysisButton_Click);
            // 
            // mRulesEditorButton
            // 
            this.mRulesEditorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mRulesEditorButton.Image = ((System.Drawing.Image)(resources.GetObject("mRulesEditorButton.Image")));
            this.mRulesEditorButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mRulesEditorButton.Name = "mRulesEditorButton";
            this.mRulesEditorButton.Size = new System.Drawing.Size(157, 22);
            this.mRulesEditorButton.Text = "RULES_EDITOR_TOOL_ITEM";
            this.mRulesEditorButton.Click += new System.EventHandler(this.mRulesEditorButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mStatusToolStripLabel,
            this.mEnvironmentLabel,
            this.mNumSelectedMessagesStatusLabel,
            this.mNumMessagesStatusLabel,
            this.mNumFilesStatusLabel,
            this.mAnalysisProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 534);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(852, 24);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // mStatusToolStripLabel
            // 
            this.mStatusToolStripLabel.AutoToolTip = true;
            this.mStatusToolStripLabel.Name = "mStatusToolStripLabel";
            this.mStatusToolStripLabel.Size = new System.Drawing.Size(279, 19);
            this.mStatusToolStripLabel.Spring = true;
            this.mStatusToolStripLabel.Text = "ANALYSIS_STATUS";
            this.mStatusToolStripLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mEnvironmentLabel
            // 
            this.mEnvironmentLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.mEnvironmentLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.mEnvironmentLabel.Name = "mEnvironmentLabel";
            this.mEnvironmentLabel.Size = new System.Drawing.Size(94, 19);
            this.mEnvironmentLabel.Text = "ENVIRONMENT";
            // 
            // mNumSelectedMessagesStatusLabel
            // 
            this.mNumSelectedMessagesStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.mNumSelectedMessagesStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.mNumSelectedMessagesStatusLabel.Name = "mNumSelectedMessagesStatusLabel";
            this.mNumSelectedMessagesStatusLabel.Size = new System.Drawing.Size(159, 19);
            this.mNumSelectedMessagesStatusLabel.Text = "NUM_SELECTED_MESSAGES";
            // 
            // mNumMessagesStatusLabel
            // 
            this.mNumMessagesStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.mNumMessagesStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.mNumMessagesStatusLabel.Name = "mNumMessagesStatusLabel";
            this.mNumMessagesStatusLabel.Size = new System.Drawing.Size(101, 19);
            this.mNumMessagesStatusLabel.Text = "NUM_MESSAGES";
            // 
            // mNumFilesStatusLabel
            // 
            this.mNumFilesStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.mNumFilesStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.mNumFilesStatusLabel.Name = "mNumFilesStatusLabel";
            this.mNumFilesStatusLabel.Size = new System.Drawing.Size(71, 19);
            this.mNumFilesStatusLabel.Text = "NUM_FILES";
            // 
            // mAnalysisProgressBar
            // 
            this.mAnalysisProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mAnalysisProgressBar.Name = "mAnalysisProgressBar";
            this.mAnalysisProgressBar.Size = new System.Drawing.Size(100, 18);
            this.mAnalysisProgressBar.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileToolStripMenuItem,
            this.eDITMENUToolStripMenuItem,
            this.pROJECTMENUToolStripMenuItem,
            this.hELPMENUToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(852, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mFileToolStripMenuItem
            // 
            this.mFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNewProjectToolStripMenuItem,
            this.mOpenProjectToolStripMenuItem,
            this.toolStripSeparatorItem,
            this.closeToolStripMenuItem,
            this.mSaveProjectToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.mMRUFileListStartSeparator,
            this.mMRUFileListEndSeparator,
            this.exitToolStripMenuItem});
            this.mFileToolStripMenuItem.Name = "mFileToolStripMenuItem";
            this.mFileToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.mFileToolStripMenuItem.Text = "FILE_MENU";
            // 
            // mNewProjectToolStripMenuItem
            // 
            this.mNewProjectToolStripMenuItem.Name = "mNewProjectToolStripMenuItem";
            this.mNewProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mNewProjectToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.mNewProjectToolStripMenuItem.Text = "NEW_PROJECT_MENU_ITEM";
            this.mNewProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // mOpenProjectToolStripMenuItem
            // 
            this.mOpenProjectToolStripMenuItem.Name = "mOpenProjectToolStripMenuItem";
            this.mOpenProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mOpenProjectToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.mOpenProjectToolStripMenuItem.Text = "OPEN_PROJECT_MENU_ITEM";
            this.mOpenProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparatorItem
            // 
            this.toolStripSeparatorItem.Name = "toolStripSeparatorItem";
            this.toolStripSeparatorItem.Size = new System.Drawing.Size(269, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4)));
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.closeToolStripMenuItem.Text = "CLOSE_MENU_ITEM";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // mSaveProjectToolStripMenuItem
            // 
            this.mSaveProjectToolStripMenuItem.Name = "mSaveProjectToolStripMenuItem";
            this.mSaveProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mSaveProjectToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.mSaveProjectToolStripMenuItem.Text = "SAVE_MENU_ITEM";
            this.mSaveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.saveAsToolStripMenuItem.Text = "SAVE_AS_MENU_ITEM";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // mMRUFileListStartSeparator
            // 
            this.mMRUFileListStartSeparator.Name = "mMRUFileListStartSeparator";
            this.mMRUFileListStartSeparator.Size = new System.Drawing.Size(269, 6);
            // 
            // mMRUFileListEndSeparator
            // 
            this.mMRUFileListEndSeparator.Name = "mMRUFileListEndSeparator";
            this.mMRUFileListEndSeparator.Size = new System.Drawing.Size(269, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.exitToolStripMenuItem.Text = "EXIT_MENU_ITEM";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // eDITMENUToolStripMenuItem
            // 
            this.eDITMENUToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mRulesEditorMenuItem,
            this.mOptionsMenuItem});
            this.eDITMENUToolStripMenuItem.Name = "eDITMENUToolStripMenuItem";
            this.eDITMENUToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.eDITMENUToolStripMenuItem.Text = "EDIT_MENU";
            // 
            // mRulesEditorMenuItem
            // 
            this.mRulesEditorMenuItem.Name = "mRulesEditorMenuItem";
            this.mRulesEditorMenuItem.Size = new System.Drawing.Size(223, 22);
            this.mRulesEditorMenuItem.Text = "RULES_EDITOR_MENU_ITEM";
            this.mRulesEditorMenuItem.Click += new System.EventHandler(this.mRulesEditorMenuItem_Click);
            // 
            // mOptionsMenuItem
            // 
            this.mOptionsMenuItem.Name = "mOptionsMenuItem";
            this.mOptionsMenuItem.Size = new System.Drawing.Size(223, 22);
            this.mOptionsMenuItem.Text = "OPTIONS_MENU_ITEM";
            this.mOptionsMenuItem.Click += new System.EventHandler(this.mOptionsMenuItem_Click);
            // 
            // pROJECTMENUToolStripMenuItem
            // 
            this.pROJECTMENUToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mStartAnalysisMenuItem,
            this.mStopAnalysisMenuItem,
            this.mGenerateReportMenuItem});
            this.pROJECTMENUToolStripMenuItem.Name = "pROJECTMENUToolStripMenuItem";
            this.pROJECTMENUToolStripMenuItem.Size = new System.Drawing.Size(106, 20);
            this.pROJECTMENUToolStripMenuItem.Text = "PROJECT_MENU";
            // 
            // mStartAnalysisMenuItem
            // 
            this.mStartAnalysisMenuItem.Name = "mStartAnalysisMenuItem";
            this.mStartAnalysisMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mStartAnalysisMenuItem.Size = new System.Drawing.Size(257, 22);
            this.mStartAnalysisMenuItem.Text = "START_ANALYSIS_MENU_ITEM";
            this.mStartAnalysisMenuItem.Click += new System.EventHandler(this.mStartAnalysisMenuItem_Click);
            // 
            // mStopAnalysisMenuItem
            // 
            this.mStopAnalysisMenuItem.Name = "mStopAnalysisMenuItem";
            this.mStopAnalysisMenuItem.Size = new System.Drawing.Size(257, 22);
            this.mStopAnalysisMenuItem.Text = "STOP_ANALYSIS_MENU_ITEM";
            this.mStopAnalysisMenuItem.Click += new System.EventHandler(this.mStopAnalysisMenuItem_Click);
            // 
            // mGenerateReportMenuItem
            // 
            this.mGenerateReportMenuItem.Name = "mGenerateReportMenuItem";
            this.mGenerateReportMenuItem.Size = new System.Drawing.Size(257, 22);
            this.mGenerateReportMenuItem.Text = "GENERATE_REPORT_MENU_ITEM";
            this.mGenerateReportMenuItem.Click += new System.EventHandler(this.mGenerateReportMenuItem_Click);
            // 
            // hELPMENUToolStripMenuItem
            // 
            this.hELPMENUToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mShowTestStandHelpMenuItem,
            this.mShowHelpMenuItem,
            this.toolStripSeparator2,
            this.mAboutAnalyzerMenuItem});
            this.hELPMENUToolStripMenuItem.Name = "hELPMENUToolStripMenuItem";
            this.hELPMENUToolStripMenuItem.Size = new System.Drawing.Size(86, 20);
            this.hELPMENUToolStripMenuItem.Text = "HELP_MENU";
            // 
            // mShowTestStandHelpMenuItem
            // 
            this.mShowTestStandHelpMenuItem.Name = "mShowTestStandHelpMenuItem";
            this.mShowTestStandHelpMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
            this.mShowTestStandHelpMenuItem.Size = new System.Drawing.Size(328, 22);
            this.mShowTestStandHelpMenuItem.Text = "SHOW_TESTSTAND_HELP_MENU_ITEM";
            this.mShowTestStandHelpMenuItem.Click += new System.EventHandler(this.mShowTestStandHelpMenuItem_Click);
            // 
            // mShowHelpMenuItem
            // 
            this.mShowHelpMenuItem.Name = "mShowHelpMenuItem";
            this.mShowHelpMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mShowHelpMenuItem.Size = new System.Drawing.Size(328, 22);
            this.mShowHelpMenuItem.Text = "SHOW_HELP_MENU_ITEM";
            this.mShowHelpMenuItem.Click += new System.EventHandler(this.mShowHelpMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(325, 6);
            // 
            // mAboutAnalyzerMenuItem
            // 
            this.mAboutAnalyzerMenuItem.Name = "mAboutAnalyzerMenuItem";
            this.mAboutAnalyzerMenuItem.Size = new System.Drawing.Size(328, 22);
            this.mAboutAnalyzerMenuItem.Text = "ABOUT_ANALYZER_APP_MENU_ITEM";
            this.mAboutAnalyzerMenuItem.Click += new System.EventHandler(this.mAboutAnalyzerMenuItem_Click);
            // 
            // mMessagesTabPage
            // 
            this.mMessagesTabPage.Controls.Add(this.mProjectMessagesControl);
            this.mMessagesTabPage.Location = new System.Drawing.Point(4, 22);
            this.mMessagesTabPage.Name = "mMessagesTabPage";
            this.mMessagesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mMessagesTabPage.Size = new System.Drawing.Size(844, 459);
            this.mMessagesTabPage.TabIndex = 2;
            this.mMessagesTabPage.Text = "MESSAGES_TAB";
            this.mMessagesTabPage.UseVisualStyleBackColor = true;
            // 
            // mProjectMessagesControl
            // 
            this.mProjectMessagesControl.DisplayMode = AnalyzerUI.DisplayMode.Project;
            this.mProjectMessagesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mProjectMessagesControl.Location = new System.Drawing.Point(3, 3);
            this.mProjectMessagesControl.Name = "mProjectMessagesControl";
            this.mProjectMessagesControl.Size = new System.Drawing.Size(838, 453);
            this.mProjectMessagesControl.TabIndex = 0;
            this.mProjectMessagesControl.Modified += new System.EventHandler(this.mProjectMessagesControl_Modified);
            this.mProjectMessagesControl.ConfigureRule += new System.EventHandler<AnalyzerUI.ConfigureRuleEventArgs>(this.mProjectMessagesControl_ConfigureRule);
            this.mProjectMessagesControl.Load += new System.EventHandler(this.mProjectMessagesControl_Load);
            // 
            // mRulesTabPage
            // 
            this.mRulesTabPage.Controls.Add(this.mProjectRulesControl);
            this.mRulesTabPage.Location = new System.Drawing.Point(4, 22);
            this.mRulesTabPage.Name = "mRulesTabPage";
            this.mRulesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mRulesTabPage.Size = new System.Drawing.Size(844, 459);
            this.mRulesTabPage.TabIndex = 1;
            this.mRulesTabPage.Text = "RULES_TAB";
            this.mRulesTabPage.UseVisualStyleBackColor = true;
            // 
            // mProjectRulesControl
            // 
            this.mProjectRulesControl.AutoSize = true;
            this.mProjectRulesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mProjectRulesControl.Location = new System.Drawing.Point(3, 3);
            this.mProjectRulesControl.Name = "mProjectRulesControl";
            this.mProjectRulesControl.ReadOnly = false;
            this.mProjectRulesControl.Size = new System.Drawing.Size(838, 453);
            this.mProjectRulesControl.TabIndex = 0;
            this.mProjectRulesControl.Modified += new System.EventHandler(this.mProjectRulesControl_Modified);
            // 
            // mFilesTabPage
            // 
            this.mFilesTabPage.Controls.Add(this.mProjectFilesControl);
            this.mFilesTabPage.Location = new System.Drawing.Point(4, 22);
            this.mFilesTabPage.Name = "mFilesTabPage";
            this.mFilesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mFilesTabPage.Size = new System.Drawing.Size(844, 459);
            this.mFilesTabPage.TabIndex = 0;
            this.mFilesTabPage.Text = "FILES_TAB";
            this.mFilesTabPage.UseVisualStyleBackColor = true;
            // 
            // mProjectFilesControl
            // 
            this.mProjectFilesControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mProjectFilesControl.AutoScroll = true;
            this.mProjectFilesControl.AutoSize = true;
            this.mProjectFilesControl.Enabled = false;
            this.mProjectFilesControl.Location = new System.Drawing.Point(3, 3);
            this.mProjectFilesControl.Name = "mProjectFilesControl";
            this.mProjectFilesControl.ReadOnly = false;
            this.mProjectFilesControl.Size = new System.Drawing.Size(838, 453);
            this.mProjectFilesControl.TabIndex = 0;
            this.mProjectFilesControl.Modified += new System.EventHandler(this.mProjectFilesControl_Modified);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mFilesTabPage);
            this.mTabControl.Controls.Add(this.mRulesTabPage);
            this.mTabControl.Controls.Add(this.mOptionsTabPage);
            this.mTabControl.Controls.Add(this.mMessagesTabPage);
            this.mTabControl.Controls.Add(this.mSummaryTabPage);
            this.mTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTabControl.Location = new System.Drawing.Point(0, 49);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new System.Drawing.Size(852, 485);
            this.mTabControl.TabIndex = 2;
            // 
            // mOptionsTabPage
            // 
            this.mOptionsTabPage.Controls.Add(this.mProjectOptionsControl);
            this.mOptionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.mOptionsTabPage.Name = "mOptionsTabPage";
            this.mOptionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mOptionsTabPage.Size = new System.Drawing.Size(844, 459);
            this.mOptionsTabPage.TabIndex = 4;
            this.mOptionsTabPage.Text = "OPTIONS_TAB";
            this.mOptionsTabPage.UseVisualStyleBackColor = true;
            // 
            // mProjectOptionsControl
            // 
            this.mProjectOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mProjectOptionsControl.Location = new System.Drawing.Point(3, 3);
            this.mProjectOptionsControl.Name = "mProjectOptionsControl";
            this.mProjectOptionsControl.ReadOnly = false;
            this.mProjectOptionsControl.Size = new System.Drawing.Size(838, 453);
            this.mProjectOptionsControl.TabIndex = 0;
            // 
            // mSummaryTabPage
            // 
            this.mSummaryTabPage.Controls.Add(this.mProjectAnalysisSummaryControl);
            this.mSummaryTabPage.Location = new System.Drawing.Point(4, 22);
            this.mSummaryTabPage.Name = "mSummaryTabPage";
            this.mSummaryTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mSummaryTabPage.Size = new System.Drawing.Size(844, 459);
            this.mSummaryTabPage.TabIndex = 3;
            this.mSummaryTabPage.Text = "SUMMARY_TAB";
            this.mSummaryTabPage.UseVisualStyleBackColor = true;
            // 
            // mProjectAnalysisSummaryControl
            // 
            this.mProjectAnalysisSummaryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mProjectAnalysisSummaryControl.Location = new System.Drawing.Point(3, 3);
            this.mProjectAnalysisSummaryControl.Name = "mProjectAnalysisSummaryControl";
            this.mProjectAnalysisSummaryControl.Size = new System.Drawing.Size(838, 453);
            this.mProjectAnalysisSummaryControl.TabIndex = 0;
            // 
            // mAnalyzerManager
            // 
            this.mAnalyzerManager.AnalysisSummaryControl = this.mProjectAnalysisSummaryControl;
            this.mAnalyzerManager.FilesControl = this.mProjectFilesControl;
            this.mAnalyzerManager.MessagesControl = this.mProjectMessagesControl;
            this.mAnalyzerManager.OptionsControl = this.mProjectOptionsControl;
            this.mAnalyzerManager.RulesControl = this.mProjectRulesControl;
            this.mAnalyzerManager.MessageUpdateTimerTick += new System.EventHandler(this.mAnalyzerManager_MessageUpdateTimerTick);
            this.mAnalyzerManager.BeginAnalysis += new System.EventHandler(this.mAnalyzerManager_BeginAnalysis);
            this.mAnalyzerManager.EndAnalysis += new System.EventHandler(this.mAnalyzerManager_EndAnalysis);
            this.mAnalyzerManager.Refreshed += new System.EventHandler(this.mAnalyzerManager_Refreshed);
            this.mAnalyzerManager.StatusUpdated += new System.EventHandler(this.mAnalyzerManager_StatusUpdated);
            // 
            // AnalyzerAppForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 558);
            this.Controls.Add(this.mTabControl);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MinimumSize = new System.Drawing.Size(553, 356);
            this.Name = "AnalyzerAppForm";
            this.Text = "APP_TITLE";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mMessagesTabPage.ResumeLayout(false);
            this.mRulesTabPage.ResumeLayout(false);
            this.mRulesTabPage.PerformLayout();
            this.mFilesTabPage.ResumeLayout(false);
            this.mFilesTabPage.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.mOptionsTabPage.ResumeLayout(false);
            this.mSummaryTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripButton mNewProjectButton;
        private System.Windows.Forms.ToolStripButton mOpenProjectButton;
        private System.Windows.Forms.ToolStripButton mSaveProjectButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton mStartAnalysisButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mFileToolStripMenuItem;
        private System.Windows.Forms.TabPage mMessagesTabPage;
        private AnalyzerUI.ProjectMessagesControl mProjectMessagesControl;
        private System.Windows.Forms.TabPage mRulesTabPage;
        private System.Windows.Forms.TabPage mFilesTabPage;
        private AnalyzerUI.ProjectFilesControl mProjectFilesControl;
        private System.Windows.Forms.TabControl mTabControl;
        private System.Windows.Forms.ToolStripButton mRulesEditorButton;
        private System.Windows.Forms.ToolStripStatusLabel mStatusToolStripLabel;
        private System.Windows.Forms.ToolStripProgressBar mAnalysisProgressBar;
        private AnalyzerUI.ProjectRulesControl mProjectRulesControl;
        private System.Windows.Forms.ToolStripMenuItem mNewProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOpenProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSaveProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel mNumFilesStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem eDITMENUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pROJECTMENUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mStartAnalysisMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hELPMENUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mStopAnalysisMenuItem;
        private System.Windows.Forms.ToolStripButton mStopAnalysisButton;
        private System.Windows.Forms.ToolStripSeparator mMRUFileListStartSeparator;
        private System.Windows.Forms.ToolStripSeparator mMRUFileListEndSeparator;
        private AnalyzerUI.AnalyzerUIManager mAnalyzerManager;
        private System.Windows.Forms.ToolStripMenuItem mShowHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOptionsMenuItem;
        private System.Windows.Forms.TabPage mSummaryTabPage;
        private AnalyzerUI.ProjectAnalysisSummaryControl mProjectAnalysisSummaryControl;
        private System.Windows.Forms.ToolStripMenuItem mGenerateReportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShowTestStandHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAboutAnalyzerMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mRulesEditorMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel mNumSelectedMessagesStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel mNumMessagesStatusLabel;
        private System.Windows.Forms.TabPage mOptionsTabPage;
        private AnalyzerUI.ProjectOptionsControl mProjectOptionsControl;
        private System.Windows.Forms.ToolStripStatusLabel mEnvironmentLabel;
    }
}
