/*
 * Process entry point for the analyzer. Main sets the engine to run as a local server under the
 * analyzer license, hands MainEntryPoint to LaunchProtectedReturnCode, and exits with the code
 * that call returns. MainEntryPoint initializes the engine, loads the type palettes, holds the
 * station model sequence file open, and runs AnalyzerAppForm with the arguments. The form's
 * ExitCode becomes the process exit code. Any argument switches to command-line behavior, where
 * type conflicts are resolved silently and one palette load error is tolerated.
 */
using System;
using System.Runtime.Remoting;
using System.Threading;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Diagnostics;
using AnalyzerUI;
using NationalInstruments.TestStand.Utility;
using NationalInstruments.TestStand.Interop.API;
using System.Runtime.InteropServices;
using Win32Interop;

namespace AnalyzerApp
{
    class Program : MarshalByRefObject
    {
        const string applicationName = "Sequence Analyzer";

        [STAThread]
        static void Main(string[] args)
        {
            new EngineInitializationSettings().SetInternalStartupOption(InternalStartupOptions.RunTestStandAsLocalServer,
                                                                        ApplicationLicenses.AnalyzerLicense);
            Environment.Exit(LaunchTestStandApplicationInNewDomain.LaunchProtectedReturnCode(
                                MainEntryPoint,
                                args,
                                applicationName,
                                DisplayError, true));
        }

        /// <summary>
        /// The callback passed to the launcher for showing errors in a message box.
        /// </summary>
        private static void DisplayError(string caption, string message)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static int MainEntryPoint(string[] args)
        {
            // Any argument at all, even only the hide flag, counts as command-line use.
            bool isCommandLine = (0 != args.Length);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            ToolStripManager.VisualStylesEnabled = false;

            try
            {
                Utilities.Initialize();
                Utilities.Engine.AcquireLicense(ApplicationLicenses.AnalyzerLicense, (int)LicenseType.LicenseTypePermanent);

                // Command-line runs resolve type conflicts without prompting, so no dialog blocks
                // an unattended run.
                var conflictHandlerType = (isCommandLine)
                    ? TypeConflictHandlerTypes.TypeConflictHandlerTypesSilent
                    : TypeConflictHandlerTypes.TypeConflictHandlerTypesUI;

                try
                {
                    Utilities.Engine.LoadTypePaletteFilesEx(conflictHandlerType, 0);
                }
                catch (COMException ex)
                {
                    // Only the code held in warningCode is swallowed, and only in command-line
                    // mode. Every other COMException, and this one when the UI is interactive,
                    // propagates to the outer catch.
                    const int warningCode = -17902;
                    if (ex.ErrorCode != warningCode || !isCommandLine)
                    {
                        throw ex;
                    }
                }

                SequenceFile stationFile = null;
                try
                {
                    // As of TestStand 2014, supporting .seq files that contain references to
                    // types not in the cached type palettes
                    string stationSequenceFilePath = Utilities.Engine.StationOptions.StationModelSequenceFilePath;
                    // Opened read-only and kept open until after the form closes. A COMException
                    // leaves stationFile null, and startup continues without it.
                    stationFile = Utilities.Engine.GetSequenceFileEx(stationSequenceFilePath,
                                                                     (int)(SeqFileLoadOptions.OpenReadOnly |
                                                                     SeqFileLoadOptions.OptionAllowMultipleFileHandle),
                                                                     TypeConflictHandlerTypes.TypeConflictHandlerTypesSilent);
                }
                catch (COMException) { }

                AnalyzerAppForm analyzerForm = new AnalyzerAppForm();
                // The form receives the arguments for command-line processing. Run returns when
                // the main window closes or Application.Exit is called.
                analyzerForm.Initialize(args);
                Application.Run(analyzerForm);

                if (stationFile != null)
                {
                    // Decrements the usage count that GetSequenceFileEx took above.
                    Utilities.Engine.ReleaseSequenceFileEx(stationFile,
                                                           (int)UnloadSeqFileOptions.UnloadSeqFileDecrementUsageCnt);
                    stationFile = null;
                }

                Utilities.Uninitialize();
                return (int)analyzerForm.ExitCode;
            }
            catch (Exception e)
            {
                Utilities.DisplayException(e);
                // On any startup failure, the exception is shown and the process is ended with the
                // RefusedToInitialize code.
                WindowsFunction.TerminateProcess(Process.GetCurrentProcess().Handle,
                                                (int)AnalyzerAppForm.ExitStatusOptions.RefusedToInitialize);
            }

            return (int)AnalyzerAppForm.ExitStatusOptions.RefusedToInitialize;
        }

        /// <summary>
        /// Reports unhandled UI-thread exceptions to the user instead of letting them end the
        /// application.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Utilities.DisplayException(e.Exception);
        }
    }
}
