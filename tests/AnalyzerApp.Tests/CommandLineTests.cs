/*
 * Checks how the analyzer app treats its command-line flags, mostly through App.Run and in one
 * case by starting the program as its own process. The exit codes tested are 0 for help or a plain
 * close, -1 for a flag that is unknown or given without the flag it needs, -2 for a project that
 * is missing or not given, and -3 when the licence is refused. The last two tests look at the
 * window: whether /Hide minimizes it, and whether any of its texts is still a raw key from the
 * strings file.
 */
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace AnalyzerApp.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void HelpPrintsTheUsageAndCloses()
        {
            // /? and /help behave the same: each prints the usage, including /ClearMessagesOnSave,
            // and exits with 0.
            foreach (string flag in new[] { "/?", "/help" })
            {
                App app = App.Run(flag);
                Assert.Equal(0, app.Code);
                Assert.Contains("Usage: AnalyzerApp", app.Output);
                Assert.Contains("/ClearMessagesOnSave", app.Output);
            }
        }

        [Fact]
        public void AnUnknownFlagPrintsTheUsageAndNamesIt()
        {
            App app = App.Run("/Bogus");
            Assert.Equal(-1, app.Code);
            Assert.Contains("Usage: AnalyzerApp", app.Output);
            Assert.Contains("Invalid flags on the command line: '/Bogus'", app.Output);
        }

        [Fact]
        public void AMissingProjectIsAnInvalidPath()
        {
            App app = App.Run("no-such-project.anproj", "/Close");
            Assert.Equal(-2, app.Code);
            // The message is checked in two parts because the text between the opening quote and
            // the file name is not fixed.
            Assert.Contains("Invalid paths on the command line: '", app.Output);
            Assert.Contains("no-such-project.anproj'", app.Output);
        }

        [Fact]
        public void AnalyzeNeedsAProject()
        {
            App app = App.Run("/Analyze");
            Assert.Equal(-2, app.Code);
            Assert.Contains("need an existing project file", app.Output);
        }

        [Fact]
        public void ClearMessagesOnSaveNeedsSave()
        {
            App app = App.Run("/ClearMessagesOnSave");
            Assert.Equal(-1, app.Code);
            Assert.Contains("/ClearMessagesOnSave can only be used with /Save.", app.Output);
        }

        [Fact]
        public void CloseAloneCloses()
        {
            // /Close with no project exits with 0 and, unlike an unknown flag, prints no usage.
            App app = App.Run("/Close");
            Assert.Equal(0, app.Code);
            Assert.DoesNotContain("Usage", app.Output);
        }

        [Fact]
        public void TheProgramsOwnStartEndsInTheLicenceRefusalWithItsExitCode()
        {
            // The program is started as its own process so that its real start-up, licence check
            // included, runs; xdotool waits for a window titled exactly "Sequence Analyzer" and
            // presses Return in it to dismiss the licence message.
            var start = new ProcessStartInfo("mono", "AnalyzerApp.exe /Close") { WorkingDirectory = App.Folder, UseShellExecute = false };
            using (Process program = Process.Start(start))
            using (Process answer = Process.Start("xdotool", "search --sync --name \"^Sequence Analyzer$\" key --window %1 Return"))
            {
                // A timeout here means the window never appeared within 20 seconds.
                Assert.True(answer.WaitForExit(20000), "no licence box");
                Assert.True(program.WaitForExit(20000));
                // The parent process sees only the low byte of the exit code, so -3 arrives as
                // 253, and the sbyte cast turns 253 back into -3.
                Assert.Equal(-3, (sbyte)program.ExitCode);
            }
        }

        [Fact]
        public void HideStartsTheWindowMinimized()
        {
            // Starting at Normal makes the check fail if the callback never ran.
            FormWindowState state = FormWindowState.Normal;
            App.Run(new[] { "/Hide" }, app => state = app.Form.WindowState);
            Assert.Equal(FormWindowState.Minimized, state);
        }

        [Fact]
        public void EveryTextOfTheWindowComesFromTheStringsFile()
        {
            var texts = new System.Collections.Generic.List<string>();
            App.Run(new string[0], app =>
            {
                // Collects the top-level items of every tool strip and one level of their menu
                // drop-downs; the tab titles are added below.
                foreach (ToolStrip strip in app.Form.Controls.OfType<ToolStrip>())
                {
                    texts.AddRange(strip.Items.Cast<ToolStripItem>().Select(item => item.Text));
                    texts.AddRange(strip.Items.OfType<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>())
                                        .Select(item => item.Text));
                }
                texts.AddRange(app.Field<TabControl>("mTabControl").TabPages.Cast<TabPage>().Select(page => page.Text));
            });
            Assert.Contains("&File", texts);
            Assert.Contains("Summary", texts);
            // A text such as RULES_EDITOR_TITLE, all capitals joined by underscores, is a key that
            // was never replaced by its string, whereas a translated text such as "&File" does not
            // match.
            Assert.DoesNotContain(texts, text => Regex.IsMatch(text, "^[A-Z]+_[A-Z_]+$"));
        }
    }
}
