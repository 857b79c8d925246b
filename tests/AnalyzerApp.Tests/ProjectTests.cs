/*
 * Exercises how the analyzer app opens, saves and closes a project given on the command line. Each
 * test first builds a fresh folder that becomes the process's current directory, so a relative
 * "p.anproj" resolves there. Some tests pass switches such as /Save and /Close and then check the
 * exit code, output and file text. Others drive menu items and controls through a callback and
 * assert on the title, the lists and the recorded message boxes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalyzerUI;
using Xunit;

namespace AnalyzerApp.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// The fixture has two entries, one in a subfolder, and one Warning message, but no
        /// IncludeSubdirectories element, so any such element in a saved file was written by the
        /// app.
        /// </summary>
        private const string ProjectText = "<Project><Entries><Entry>a.seq</Entry><Entry>sub/b.seq</Entry></Entries>"
                                         + "<Messages><Message Severity=\"Warning\" RuleId=\"R1\" File=\"a.seq\" Line=\"2\">kept</Message></Messages></Project>";

        /// <summary>A project in a new current folder: an absolute path would start like a flag here.</summary>
        internal static string NewProject(out string folder)
        {
            // Arguments after the project come as name and content pairs, with b.seq placed under
            // sub.
            folder = App.NewFolder("p.anproj", ProjectText, "a.seq", "x\nTODO\n", "sub/b.seq", "y\n");
            // The current directory is shared by the whole process, so each call replaces the
            // folder that earlier relative paths resolved against.
            Environment.CurrentDirectory = folder;
            return Path.Combine(folder, "p.anproj");
        }

        [Fact]
        public void AProjectOnTheCommandLineOpensRelativeToTheCurrentFolder()
        {
            string folder;
            NewProject(out folder);
            string title = null;
            string[] entries = null;
            App.Run(new[] { "p.anproj" }, app =>
            {
                title = app.Form.Text;
                // The list shows full paths, and Path.Combine in the expected values turns the
                // forward slash in sub/b.seq into the platform separator.
                entries = App.List(app.Field<ProjectFilesControl>("mProjectFilesControl")).Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
            });
            // The title has no trailing asterisk, so a project that was just opened counts as
            // unmodified.
            Assert.EndsWith("- p.anproj", title);
            Assert.Equal(new[] { Path.Combine(folder, "a.seq"), Path.Combine(folder, "sub", "b.seq") }, entries);
        }

        [Fact]
        public void SaveWritesTheProjectBackAndClearMessagesOnSaveDropsItsMessages()
        {
            string folder;
            string project = NewProject(out folder);
            // Exit code 0 means the save and the close both succeeded, and the entries and the
            // message survive the rewrite.
            Assert.Equal(0, App.Run("p.anproj", "/Save", "/Close").Code);
            string saved = File.ReadAllText(project);
            Assert.Contains("<IncludeSubdirectories>false</IncludeSubdirectories>", saved);
            Assert.Contains("<Entry>sub/b.seq</Entry>", saved);
            Assert.Contains(">kept</Message>", saved);

            // A second run on the same file with ClearMessagesOnSave writes it without any Message
            // element.
            Assert.Equal(0, App.Run("p.anproj", "/Save", "/ClearMessagesOnSave", "/Close").Code);
            Assert.DoesNotContain("<Message ", File.ReadAllText(project));
        }

        [Fact]
        public void AReadOnlyProjectIsNotWritten()
        {
            string folder;
            string project = NewProject(out folder);
            File.SetAttributes(project, FileAttributes.ReadOnly);
            App app = App.Run("p.anproj", "/Save", "/ClearMessagesOnSave", "/Close");
            // The attribute is cleared before the asserts, so the file is writable again even when
            // one of them fails.
            File.SetAttributes(project, FileAttributes.Normal);
            Assert.Equal(-2, app.Code);
            Assert.Contains("Cannot write the project file '" + project + "'.", app.Output);
            // The file still equals the fixture text exactly, so not even the cleared messages
            // reached the disk.
            Assert.Equal(ProjectText, File.ReadAllText(project));
        }

        [Fact]
        public void SaveKeepsAnEditAndCloseAsksFirst()
        {
            string folder;
            string project = NewProject(out folder);
            App.Run(new[] { "p.anproj" }, app =>
            {
                app.Field<ProjectOptionsControl>("mProjectOptionsControl").Controls.OfType<CheckBox>().Single().Checked = true;
                App.WaitFor(() => app.Form.Text.EndsWith("p.anproj*"));
                app.Field<ToolStripMenuItem>("mSaveProjectToolStripMenuItem").PerformClick();
                Assert.EndsWith("p.anproj", app.Form.Text);
                Assert.Contains("<IncludeSubdirectories>true</IncludeSubdirectories>", File.ReadAllText(project));

                // Unchecking the box leaves an unsaved edit, so Close and Exit each ask once, and
                // Cancel keeps the project open, giving two boxes.
                app.Field<ProjectOptionsControl>("mProjectOptionsControl").Controls.OfType<CheckBox>().Single().Checked = false;
                app.Answer = DialogResult.Cancel;
                app.Field<ToolStripMenuItem>("closeToolStripMenuItem").PerformClick();
                app.Field<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick();
                Assert.NotNull(app.Manager.Project);
                Assert.Equal(2, app.Boxes.Count);
                Assert.Equal("Save the changes to 'p.anproj'?", app.Boxes[0]);

                app.Answer = DialogResult.No;
                app.Field<ToolStripMenuItem>("closeToolStripMenuItem").PerformClick();
                Assert.Null(app.Manager.Project);
                Assert.False(app.Field<TabControl>("mTabControl").Visible);
                Assert.False(app.Field<ToolStripButton>("mSaveProjectButton").Enabled);
            });
            Assert.Contains("<IncludeSubdirectories>true</IncludeSubdirectories>", File.ReadAllText(project));
        }

        [Fact]
        public void RecentProjectsAreListedNewestFirstAndOpenWhenClicked()
        {
            // Deleting the settings clears the recent list, so only the two runs below are listed.
            File.Delete(App.SettingsFile);
            string folder;
            string first = NewProject(out folder);
            string second = NewProject(out folder);
            // The second call made a new current folder, so the first project is reached through
            // the two folders' shared parent.
            App.Run("../" + Path.GetFileName(Path.GetDirectoryName(first)) + "/p.anproj", "/Close");
            App.Run("p.anproj", "/Close");
            App.Run(new string[0], app =>
            {
                ToolStripItemCollection items = app.Field<ToolStripMenuItem>("mFileToolStripMenuItem").DropDownItems;
                int start = items.IndexOf(app.Field<ToolStripSeparator>("mMRUFileListStartSeparator"));
                // Exactly two items sit between the separators, and the numbering puts the newest
                // project first.
                Assert.Equal(start + 3, items.IndexOf(app.Field<ToolStripSeparator>("mMRUFileListEndSeparator")));
                Assert.Equal("1 " + second, items[start + 1].Text);
                Assert.Equal("2 " + first, items[start + 2].Text);
                items[start + 2].PerformClick();
                Assert.Equal(first, app.Manager.Project.FilePath);
            });
        }
    }
}
