using System;
using System.IO;
using System.Runtime.InteropServices;

namespace AnalyzerApp
{
    /// <summary>
    /// A way to send on-the-fly messages back to console applications that call Analyzer App, e.g.
    /// to report any of the many options on the Command Usage Statement.
    /// </summary>
    class ConsoleWriter
    {
        private const int ATTACH_PARENT_PROCESS = -1;

        private StreamWriter stdOut;

        /// <summary>
        /// Supports the ability to send console output back to any command-line console that originated
        /// the call to Analyzer App.
        /// </summary>
        /// <param name="dwProcessId"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        public static extern bool AttachConsole(int dwProcessId);

        /// <summary>
        /// Created when the class is first used. Its constructor attaches to the parent's console
        /// once for the whole process.
        /// </summary>
        static ConsoleWriter instance = new ConsoleWriter();

        private ConsoleWriter()
        {
            // The standard output stream is opened before attaching to the parent console.
            // AutoFlush makes each write appear immediately.
            stdOut = new StreamWriter(Console.OpenStandardOutput());
            stdOut.AutoFlush = true;
            // -1 attaches to the console of the process that launched the app.
            AttachConsole(ATTACH_PARENT_PROCESS);
        }

        public static void Write(String toWrite)
        {
            // A redirected output gets the stream opened above; else System.Console, which writes to
            // the attached console. The stream is read first, so the console is attached by then.
            StreamWriter stdOut = instance.stdOut;
            if (Console.IsOutputRedirected)
            {
                stdOut.Write(toWrite);
            }
            else
            {
                System.Console.Write(toWrite);
            }
        }

        public static void WriteLine(String toWrite)
        {
            // Uses "\n", not Environment.NewLine.
            Write(toWrite + "\n");
        }
    }
}
