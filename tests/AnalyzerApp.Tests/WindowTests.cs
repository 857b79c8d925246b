using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalyzerUI;
using NationalInstruments.TestStand.Interop.API;
using Xunit;

namespace AnalyzerApp.Tests
{
    public class WindowTests
    {
        private static void NewProject(string projectBody)
        {
            File.Delete(App.SettingsFile);
            Environment.CurrentDirectory = App.NewFolder("err.seq", "C:\\x\n", "p.anproj", "<Project><Entries><Entry>err.seq</Entry></Entries>" + projectBody + "</Project>");
        }

        [Fact]
        public void ARenamedRuleStaysOffUnderItsNewId()
        {
            // The project turns the rule off by its ID before that ID is renamed.
            NewProject("<DisabledRuleIds><RuleId>ABSOLUTE_PATH</RuleId></DisabledRuleIds>");
            App.Run(new[] { "p.anproj" }, app =>
            {
                app.Dialog = dialog =>
                {
                    // The first cell of the second row holds the rule ID; the dialog is then
                    // confirmed with its accept button.
                    dialog.Controls.OfType<DataGridView>().Single().Rows[1].Cells[0].Value = "ABS";
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                app.Field<ToolStripMenuItem>("mRulesEditorMenuItem").PerformClick();
                // The renamed rule is still unchecked, so the project's disabled list followed the
                // rename and the project is marked modified.
                ListViewItem rule = App.List(app.Field<ProjectRulesControl>("mProjectRulesControl")).Items[1];
                Assert.Equal("ABS", rule.Text);
                Assert.False(rule.Checked);
                Assert.EndsWith("*", app.Form.Text);
                app.Manager.StartAnalysis();
                // WaitFor polls until the analysis ends, and err.seq yields no message because the
                // rule stays off under its new ID.
                App.WaitFor(() => !app.Manager.IsAnalyzing);
                Assert.Empty(app.Manager.Project.Messages);
                app.Answer = DialogResult.No;
            });
            // The project was not saved, yet the settings file holds the renamed rule, so rule
            // definitions are stored in the settings rather than in the project.
            Assert.Contains("<Rule Id=\"ABS\" Name=\"Absolute drive path\" Severity=\"Error\">", File.ReadAllText(App.SettingsFile));
        }

        [Fact]
        public void TheOptionsDialogKeepsTheCacheSettingOnOkOnly()
        {
            NewProject("");
            // The loop runs once confirming with OK and once cancelling, and it deletes the
            // settings after each pass so the cancel pass starts from the default.
            foreach (bool ok in new[] { true, false })
            {
                App.Run(new[] { "p.anproj" }, app =>
                {
                    app.Dialog = dialog =>
                    {
                        dialog.Controls.OfType<CheckBox>().Single().Checked = true;
                        ((Button)(ok ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
                    };
                    app.Field<ToolStripMenuItem>("mOptionsMenuItem").PerformClick();
                });
                // Initialize reloads the settings that the run wrote, so CacheSequenceFiles is
                // true only when OK was pressed.
                Utilities.Initialize();
                Assert.Equal(ok, Utilities.Analyzer.CacheSequenceFiles);
                File.Delete(App.SettingsFile);
            }
        }

        [Fact]
        public void WithoutTheSequenceEditorTheBoxNamesItsPath()
        {
            NewProject("");
            string editor = Path.Combine(App.Folder, "SeqEdit.exe");
            // The editor is moved aside and restored in finally, so later tests still find it even
            // if the run throws.
            File.Move(editor, editor + ".away");
            App run;
            try
            {
                run = App.Run(new[] { "p.anproj" }, app => app.Form.GotoAnalyzerMessageLocations(new Locations("err.seq", 1)));
            }
            finally
            {
                File.Move(editor + ".away", editor);
            }
            // Going to a message location without the editor shows exactly one box, which names
            // the path where the editor was looked for.
            Assert.Equal(new[] { "The sequence editor was not found at '" + editor + "'." }, run.Boxes);
        }

        [Fact]
        public void ConfigureRuleGoesToTheRuleAndDeleteMarksTheProjectModified()
        {
            NewProject("<Messages><Message Severity=\"Error\" RuleId=\"ABSOLUTE_PATH\" File=\"err.seq\" Line=\"1\">m</Message></Messages>");
            App.Run(new[] { "p.anproj" }, app =>
            {
                // The message context menu acts on the selected row: item 0 configures its rule
                // and item 1 deletes it.
                app.Field<TabControl>("mTabControl").SelectedTab = app.Field<TabPage>("mMessagesTabPage");
                ListView messages = App.List(app.Field<ProjectMessagesControl>("mProjectMessagesControl"));
                messages.Items[0].Selected = true;
                messages.ContextMenuStrip.Items[0].PerformClick();
                // Configure switches to the Rules tab and selects row 1, where ABSOLUTE_PATH is
                // listed.
                Assert.Same(app.Field<TabPage>("mRulesTabPage"), app.Field<TabControl>("mTabControl").SelectedTab);
                Assert.True(App.List(app.Field<ProjectRulesControl>("mProjectRulesControl")).Items[1].Selected);

                // Deleting the only message marks the project modified and sets the status count
                // to 0.
                messages.ContextMenuStrip.Items[1].PerformClick();
                Assert.Empty(app.Manager.Project.Messages);
                Assert.EndsWith("*", app.Form.Text);
                Assert.Equal("Messages: 0", app.Field<ToolStripStatusLabel>("mNumMessagesStatusLabel").Text);
                app.Answer = DialogResult.No;
            });
        }

        [Fact]
        public void HelpShowsTheSelectedTabsTopicAndAboutTheEngineVersion()
        {
            NewProject("");
            App run = App.Run(new[] { "p.anproj" }, app =>
            {
                app.Field<TabControl>("mTabControl").SelectedTab = app.Field<TabPage>("mMessagesTabPage");
                app.Field<ToolStripMenuItem>("mShowHelpMenuItem").PerformClick();
                app.Field<ToolStripMenuItem>("mAboutAnalyzerMenuItem").PerformClick();
            });
            Assert.Equal(2, run.Boxes.Count);
            // The help box carries the help file path and the topic number for the Messages tab,
            // and the About box carries the engine version.
            Assert.EndsWith("Analyzer.chm\nTopic: 9523", run.Boxes[0]);
            Assert.Contains("Engine version 1.0", run.Boxes[1]);
        }
    }
}
