/*
 * Runs AnalyzerAppForm in this process for tests and returns its exit code, the console text it
 * wrote and the texts of its message boxes. Run initializes Utilities, builds the form from the
 * arguments and runs its message loop. While the loop runs, a 50 ms timer checks the open modal
 * forms: each message box is recorded and answered with Answer, and any other dialog is handed
 * once to Dialog. An optional callback acts after the form is shown, and its exception is rethrown
 * once the loop ends. Parallel tests are turned off because runs share static state: Utilities,
 * the replaced console writer and the application's forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using AnalyzerUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AnalyzerApp.Tests
{
    /// <summary>Starts the application behind the licence, as Program does after it, and answers its boxes.</summary>
    internal class App
    {
        public static readonly string Folder = Path.GetDirectoryName(typeof(App).Assembly.Location);
        public static readonly string SettingsFile = Path.Combine(Folder, "AnalyzerSettings.xml");
        /// <summary>
        /// The declaring type of this field tells message boxes apart from other dialogs in
        /// AnswerDialogs. If the nested type or field is not found, the static initializer throws
        /// and no App can be used.
        /// </summary>
        private static readonly FieldInfo sBoxText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                                                                        .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        /// <summary>
        /// Run puts its own writer into the field named stdOut on the object held in the static
        /// field named instance, so that writes through that object reach Run's stream.
        /// </summary>
        private static readonly FieldInfo sStdOut = typeof(ConsoleWriter).GetField("stdOut", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly object sConsoleWriter = typeof(ConsoleWriter).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static)
                                                                              .GetValue(null);

        public int Code;
        public string Output;
        public AnalyzerAppForm Form;
        /// <summary>The texts of the message boxes shown while it ran, each answered with Answer.</summary>
        public readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// Run creates the App itself, so Answer and Dialog can only be changed from the whenShown
        /// callback. Boxes shown before then are answered with OK.
        /// </summary>
        public DialogResult Answer = DialogResult.OK;
        /// <summary>Acts in the next modal dialog other than a message box.</summary>
        public Action<Form> Dialog;

        public static App Run(params string[] args)
        {
            return Run(args, null);
        }

        /// <summary>Runs the window; whenShown acts in it, then the window is closed.</summary>
        public static App Run(string[] args, Action<App> whenShown)
        {
            var app = new App();
            Exception failure = null;
            // The test host's output is redirected, so the program writes to its own stream: that is caught.
            var written = new MemoryStream();
            // AutoFlush sends every write straight to the stream, so the whole output is there
            // when it is read after the loop.
            sStdOut.SetValue(sConsoleWriter, new StreamWriter(written) { AutoFlush = true });
            // This is a Windows Forms timer, so it ticks on the UI thread, and it also ticks
            // inside the modal loop of a box that is waiting for an answer.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) => app.AnswerDialogs();
            try
            {
                Utilities.Initialize();
                app.Form = new AnalyzerAppForm();
                app.Form.Initialize(args);
                if (whenShown != null)
                {
                    app.Form.Shown += (sender, e) =>
                    {
                        try
                        {
                            whenShown(app);
                        }
                        catch (Exception exception)
                        {
                            // The exception is kept rather than thrown so that the window still
                            // closes and Application.Run returns.
                            failure = exception;
                        }
                        app.Form.Close();
                    };
                }
                timer.Start();
                Application.Run(app.Form);
                // This line is only reached if Application.Run returns normally; if anything
                // throws, the finally block still disposes the timer.
                Utilities.Uninitialize();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                // Rethrowing this way keeps the callback's own stack trace. Code and Output are
                // then never set.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
            app.Code = (int)app.Form.ExitCode;
            app.Output = Encoding.UTF8.GetString(written.ToArray());
            return app;
        }

        private void AnswerDialogs()
        {
            // The list is copied first because setting DialogResult closes the form and changes
            // OpenForms while it is being looped over.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible).ToList())
            {
                if (sBoxText.DeclaringType.IsInstanceOfType(form))
                {
                    Boxes.Add((string)sBoxText.GetValue(form));
                    form.DialogResult = Answer;
                }
                else if (Dialog != null)
                {
                    Action<Form> act = Dialog;
                    // Dialog is cleared before it runs, so a later tick cannot hand it the same
                    // dialog again while that dialog is still open.
                    Dialog = null;
                    act(form);
                }
            }
        }

        public AnalyzerUIManager Manager
        {
            get { return Field<AnalyzerUIManager>("mAnalyzerManager"); }
        }

        /// <summary>A control or menu item of the window, by its field's name.</summary>
        public T Field<T>(string name)
        {
            // An unknown name makes GetField return null, which throws here, and a field of a
            // different type fails the cast.
            return (T)typeof(AnalyzerAppForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>The list that a tab's control shows.</summary>
        public static ListView List(Control control)
        {
            // Single throws if the control holds no ListView or more than one.
            return control.Controls.OfType<ListView>().Single();
        }

        /// <summary>Lets the window work until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                // The wait fails the test after 20 seconds. Until then, DoEvents lets the form's
                // handlers and the timer run between checks.
                Assert.True(watch.Elapsed.TotalSeconds < 20, "timed out ");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>A new folder with the files given as name, text pairs.</summary>
        public static string NewFolder(params string[] namesAndTexts)
        {
            string folder = Path.Combine(Path.GetTempPath(), "analyzer-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The arguments come in pairs, for example ("Models/a.seq", "text") writes a.seq
            // inside a new Models subfolder. An odd count throws on the last name.
            for (int index = 0; index < namesAndTexts.Length; index += 2)
            {
                string path = Path.Combine(folder, namesAndTexts[index]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, namesAndTexts[index + 1]);
            }
            return folder;
        }
    }
}
