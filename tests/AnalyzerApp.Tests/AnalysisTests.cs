/*
 * Runs the analyzer app end to end on small sequence files made fresh for each test, and checks
 * its exit codes, the messages it finds, the reports and project files it writes, its file cache
 * and its window during an analysis. Each test first builds a project folder through NewProject
 * and makes it the current directory, so the relative names passed to App.Run, such as p.anproj,
 * resolve there. The exit codes checked here are 0 for no messages, 2 when the worst message is a
 * warning, 1 when there is an error, and -2 when a report cannot be written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalyzerUI;
using Xunit;

namespace AnalyzerApp.Tests
{
    public class AnalysisTests
    {
        /// <summary>A current folder with err.seq (an Error line), warn.seq (a Warning line), clean.seq and p.anproj.</summary>
        private static string NewProject(string projectBody)
        {
            // Deleting the saved settings file keeps settings saved by an earlier run from
            // carrying over into this one.
            File.Delete(App.SettingsFile);
            string folder = App.NewFolder("err.seq", "a\nCall C:\\tools\\x.exe\n", "warn.seq", "TODO later\n", "clean.seq", "fine\n",
                                          "dir/one.seq", "TODO\n", "dir/deep/two.seq", "TODO\n",
                                          "p.anproj", "<Project>" + projectBody + "</Project>");
            // Set last, so that App.Run and the File calls in each test resolve p.anproj and the
            // .seq names against this folder.
            Environment.CurrentDirectory = folder;
            return folder;
        }

        private static string Entries(params string[] entries)
        {
            // For example, Entries("a.seq", "b.seq") gives
            // <Entries><Entry>a.seq</Entry><Entry>b.seq</Entry></Entries>.
            return "<Entries>" + string.Concat(entries.Select(entry => "<Entry>" + entry + "</Entry>")) + "</Entries>";
        }

        [Fact]
        public void AnalyzeExitsWithTwoForWarningsAndZeroForNone()
        {
            // warn.seq alone leaves one warning, so the code is 2; clean.seq alone leaves no
            // message, so the code is 0.
            NewProject(Entries("warn.seq", "clean.seq"));
            Assert.Equal(2, App.Run("p.anproj", "/Analyze", "/Close").Code);
            NewProject(Entries("clean.seq"));
            Assert.Equal(0, App.Run("p.anproj", "/Analyze", "/Close").Code);
        }

        [Fact]
        public void AnErrorOutranksAWarningAndAMissingEntryIsAnError()
        {
            // With a warning and an error together, the code is 1, the error's; adding /Save and
            // /ClearMessagesOnSave does not change it.
            NewProject(Entries("warn.seq", "err.seq"));
            Assert.Equal(1, App.Run("p.anproj", "/Analyze", "/Save", "/ClearMessagesOnSave", "/Close").Code);
            // missing.seq is never created, and that alone turns an otherwise clean project into
            // exit code 1.
            NewProject(Entries("clean.seq", "missing.seq"));
            Assert.Equal(1, App.Run("p.anproj", "/Analyze", "/Close").Code);
        }

        [Fact]
        public void ARuleTheProjectTurnsOffFindsNothing()
        {
            // With ABSOLUTE_PATH disabled, err.seq no longer gives an error, so only warn.seq's
            // warning is left and the code becomes 2 instead of 1.
            NewProject(Entries("err.seq", "warn.seq") + "<DisabledRuleIds><RuleId>ABSOLUTE_PATH</RuleId></DisabledRuleIds>");
            Assert.Equal(2, App.Run("p.anproj", "/Analyze", "/Close").Code);
        }

        [Fact]
        public void AFolderEntryTakesItsSubfoldersOnlyWithTheOption()
        {
            foreach (bool subfolders in new[] { false, true })
            {
                // bool.ToString gives "False" or "True", lowered here to the XML values false and
                // true.
                NewProject(Entries("dir") + "<IncludeSubdirectories>" + subfolders.ToString().ToLower() + "</IncludeSubdirectories>");
                App.Run("p.anproj", "/Analyze", "/Save", "/Close");
                string saved = File.ReadAllText("p.anproj");
                Assert.Contains("one.seq\" Line=\"1\"", saved);
                Assert.Equal(subfolders, saved.Contains("two.seq"));
            }
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void TheCacheKeepsWhatItReadWhileTheFileKeepsItsWriteTime(bool cache, int messagesAfterTheEdit)
        {
            NewProject(Entries("warn.seq"));
            // Initialize creates Utilities.Analyzer, which must exist before its cache option can
            // be set.
            Utilities.Initialize();
            Utilities.Analyzer.CacheSequenceFiles = cache;
            var written = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            File.SetLastWriteTimeUtc("warn.seq", written);
            // Starting at -1 makes the assert fail if the callback never ran.
            int messages = -1;
            App.Run(new[] { "p.anproj" }, app =>
            {
                app.Manager.StartAnalysis();
                App.WaitFor(() => !app.Manager.IsAnalyzing);
                File.WriteAllText("warn.seq", "done\n");
                // Writing the file changed its write time, so it is set back here to make the edit
                // invisible to a check by time.
                File.SetLastWriteTimeUtc("warn.seq", written);
                app.Manager.StartAnalysis();
                App.WaitFor(() => !app.Manager.IsAnalyzing);
                messages = app.Manager.Project.Messages.Count;
            });
            Assert.Equal(messagesAfterTheEdit, messages);
        }

        [Fact]
        public void AReportListsTheMessagesInTheProjectsFolder()
        {
            // The project already holds one stored warning from rule R7, and the report must copy
            // it exactly; the code stays 0 even though err.seq would give an error, because no
            // /Analyze is given.
            string folder = NewProject(Entries("err.seq") + "<Messages><Message Severity=\"Warning\" RuleId=\"R7\" File=\"f.seq\" Line=\"4\">old</Message></Messages>");
            Assert.Equal(0, App.Run("p.anproj", "/Report", "out.xml", "/Close").Code);
            Assert.Contains("<Message Severity=\"Warning\" RuleId=\"R7\" File=\"f.seq\" Line=\"4\">old</Message>", File.ReadAllText("out.xml"));

            // With no file named, the report is written next to the project as
            // p_AnalysisReport-yyyy-MM-dd-HH-mm-ss.xml; Single checks that exactly one such file
            // exists.
            App.Run("p.anproj", "/Report", "/Close");
            Assert.Matches(@"^p_AnalysisReport-\d{4}-\d\d-\d\d-\d\d-\d\d-\d\d\.xml$", Path.GetFileName(Directory.GetFiles(folder, "p_AnalysisReport-*").Single()));
            // Files named for this second and the next nine are made in advance. Whichever of
            // those seconds the next report is stamped with, say the fourth, that name is already
            // taken, so the report must be written with the _2 suffix.
            for (int second = 0; second < 10; second++)
            {
                File.WriteAllText(Path.Combine(folder, "p_AnalysisReport-" + DateTime.Now.AddSeconds(second).ToString("yyyy-MM-dd-HH-mm-ss") + ".xml"), "");
            }
            App.Run("p.anproj", "/Report", "/Close");
            Assert.Contains("RuleId=\"R7\"", File.ReadAllText(Directory.GetFiles(folder, "p_AnalysisReport-*_2.xml").Single()));
        }

        [Fact]
        public void AReportToAFolderCannotBeWrittenAndTheAppStillCloses()
        {
            // The project folder holds a folder named dir, so a report file of that name cannot be
            // created; the app names the full path, exits with -2, and /Close still ends it.
            NewProject(Entries("err.seq"));
            App app = App.Run("p.anproj", "/Report", "dir", "/Close");
            Assert.Equal(-2, app.Code);
            Assert.Contains("Cannot write the report file '" + Path.Combine(Environment.CurrentDirectory, "dir") + "'.", app.Output);
        }

        [Fact]
        public void TheWholeChainAnalyzesReportsAndSavesInThatOrder()
        {
            NewProject(Entries("err.seq", "warn.seq"));
            Assert.Equal(1, App.Run("p.anproj", "/Save", "/Close", "/Report", "r.xml", "/Analyze").Code);
            Assert.Contains("RuleId=\"ABSOLUTE_PATH\"", File.ReadAllText("r.xml"));
            Assert.Contains("RuleId=\"TODO_LEFT\"", File.ReadAllText("p.anproj"));
        }

        [Fact]
        public void StartShowsTheMessagesAndTheSummaryAndStopEndsEarly()
        {
            NewProject(Entries("err.seq", "warn.seq", "clean.seq"));
            App.Run(new[] { "p.anproj" }, app =>
            {
                // These checks run right after the click, while the analysis has only just
                // started: the Messages tab is shown, Open Project is off, Stop is on, 0 of 3
                // files are counted and the progress bar is visible.
                app.Field<ToolStripMenuItem>("mStartAnalysisMenuItem").PerformClick();
                Assert.Same(app.Field<TabPage>("mMessagesTabPage"), app.Field<TabControl>("mTabControl").SelectedTab);
                Assert.False(app.Field<ToolStripMenuItem>("mOpenProjectToolStripMenuItem").Enabled);
                Assert.True(app.Field<ToolStripButton>("mStopAnalysisButton").Enabled);
                Assert.Equal("Analyzing: 0 of 3 files", app.Field<ToolStripStatusLabel>("mStatusToolStripLabel").Text);
                Assert.True(app.Field<ToolStripProgressBar>("mAnalysisProgressBar").Visible);
                // Once the analysis ends, err.seq's error and warn.seq's warning give 2 messages,
                // clean.seq gives none, and all 3 files count as analyzed.
                App.WaitFor(() => !app.Manager.IsAnalyzing);
                Assert.True(app.Field<ToolStripMenuItem>("mOpenProjectToolStripMenuItem").Enabled);
                Assert.Equal("Messages: 2", app.Field<ToolStripStatusLabel>("mNumMessagesStatusLabel").Text);
                Assert.Equal("Errors: 1\nWarnings: 1\nInformation: 0\nFiles analyzed: 3",
                             app.Field<ProjectAnalysisSummaryControl>("mProjectAnalysisSummaryControl").Controls[0].Text);

                // Stop pressed right after Start ends the run before any file is done, so the
                // summary counts 0 files.
                app.Field<ToolStripButton>("mStartAnalysisButton").PerformClick();
                app.Field<ToolStripButton>("mStopAnalysisButton").PerformClick();
                App.WaitFor(() => !app.Manager.IsAnalyzing);
                Assert.EndsWith("Files analyzed: 0", app.Field<ProjectAnalysisSummaryControl>("mProjectAnalysisSummaryControl").Controls[0].Text);
            });
        }
    }
}
