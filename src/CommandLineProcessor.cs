/*
 * Turns the analyzer's command-line arguments into an AnalyzerCommandLineOptions record, then
 * carries them out by chaining handlers onto the AnalyzerUIManager's completion events. Process
 * calls Parse, which reads argument 0 as the project path and scans every argument for flags.
 * executeOptions then prints usage and errors at once, sets exit codes on the form, and either
 * hooks Close to EndInitialization or hooks OpenProject there. Each later step (analyze, report,
 * save, close) is subscribed to the End event of the step before it, so the steps run in that
 * fixed order whatever order the flags were typed in. Subscriptions are recorded in lists so that
 * UnhookHandlers can remove them after the last step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AnalyzerUI;
using NationalInstruments.TestStand.Interop.API;

namespace AnalyzerApp
{
    class CommandLineProcessor
    {
        /// <summary>
        /// Holds the parsed flags and paths. Its computed properties decide whether to print usage,
        /// shut down early or run the project steps. Invalid flags and paths are collected in the
        /// two lists instead of being thrown as exceptions.
        /// </summary>
        class AnalyzerCommandLineOptions
        {
            /// <summary>
            /// The Save and ClearMessagesOnSave assignments go through their setters, which touch
            /// InvalidFlags. This works because the mInvalidFlags and mInvalidPaths field
            /// initializers run before the constructor body.
            /// </summary>
            public AnalyzerCommandLineOptions()
            {
                ProjectFilePath = null;
                RunAnalysis = false;
                GenerateReport = false;
                ReportFilePath = null;
                CloseUI = false;
                Save = false;
                ClearMessagesOnSave = false;
                Help = false;
                Hidden = false;
            }

            /// <summary>
            /// True only when some project step was requested and nothing forces an early exit. It
            /// and ShouldShutDownBeforePerformingProjectOperations are never both true, because
            /// this one requires the other to be false.
            /// </summary>
            public bool PerformOperationsRequiringProject
            {
                get
                {
                    return UserRequestedProjectOperations && !ShouldPrintHelp && 
                           !ErrorInOptions && !ShouldShutDownBeforePerformingProjectOperations;
                }
            }
            /// <summary>
            /// A bare project path counts as a request even without flags, so a valid path alone
            /// makes the app open that project.
            /// </summary>
            private bool UserRequestedProjectOperations
            {
                get
                {
                    return ProjectFilePath != null || RunAnalysis || Save || GenerateReport;
                }
            }
            /// <summary>
            /// Example: '/Analyze' with no leading path sets RunAnalysis while ProjectFilePath
            /// stays null, so this is true and the options count as erroneous. The same holds when
            /// argument 0 names a missing file and a step flag is given, because
            /// ProcessProjectFilePath then leaves ProjectFilePath null.
            /// </summary>
            public bool NeedProjectButDontHaveIt
            {
                get
                {
                    return UserRequestedProjectOperations && ProjectFilePath == null;
                }
            }
            /// <summary>
            /// Any error also makes ShouldPrintHelp true, so the usage text is always printed
            /// before the error messages.
            /// </summary>
            public bool ErrorInOptions
            {
                get
                {
                    return (InvalidPaths.Count > 0 || InvalidFlags.Count > 0 || NeedProjectButDontHaveIt);
                }
            }
            /// <summary>
            /// Example: the close flag alone requests no project step, so the app exits once
            /// initialized. A valid project path plus the close flag instead opens the project and
            /// then closes, through the handler chain.
            /// </summary>
            public bool ShouldShutDownBeforePerformingProjectOperations
            {
                get
                {
                    return ShouldPrintHelp || ErrorInOptions || (CloseUI && !UserRequestedProjectOperations);
                }
            }
            public bool ShouldPrintHelp
            {
                get
                {
                    return (Help || ErrorInOptions);
                }
            }

            public string ProjectFilePath { get; set; }
            public bool RunAnalysis { get; set; }
            public bool GenerateReport { get; set; }
            /// <summary>
            /// Parse sets this. A relative path after the report flag is joined to the project's
            /// directory, and a missing path is replaced by a generated timestamped name.
            /// </summary>
            public string ReportFilePath { get; set; }
            public bool CloseUI { get; set; }
            /// <summary>
            /// Makes ExecuteSynchronousOptions start the main window minimized.
            /// </summary>
            public bool Hidden { get; set; }

            bool mSave;
            /// <summary>
            /// Setting either Save or ClearMessagesOnSave re-checks the pair, so the order of those
            /// two flags on the command line does not matter.
            /// </summary>
            public bool Save
            {
                get
                {
                    return mSave;
                }
                set
                {
                    mSave = value;
                    UpdateClearMessagesOnSaveValidity();
                }
            }

            bool mClearMessagesOnSave;
            public bool ClearMessagesOnSave
            {
                get
                {
                    return mClearMessagesOnSave;
                }
                set
                {
                    mClearMessagesOnSave = value;
                    UpdateClearMessagesOnSaveValidity();
                }
            }

            /// <summary>
            /// Keeps the clear-messages-on-save flag in InvalidFlags exactly while
            /// ClearMessagesOnSave is set without Save, and adds it at most once. Example: that
            /// flag alone ends up listed as invalid; followed by the save flag, it is added on the
            /// first flag and removed on the second. Returns true when the pair is consistent.
            /// </summary>
            private bool UpdateClearMessagesOnSaveValidity()
            {
                bool isValid = false;
                List<string> invalidFlags = InvalidFlags;
                if (ClearMessagesOnSave && !Save)
                {
                    if (!invalidFlags.Contains(FlagClearMessagesOnSave))
                    {
                        invalidFlags.Add(FlagClearMessagesOnSave);
                    }
                }
                else
                {
                    if (invalidFlags.Contains(FlagClearMessagesOnSave))
                    {
                        invalidFlags.Remove(FlagClearMessagesOnSave);
                    }
                    isValid = true;
                }

                return isValid;
            }

            public bool Help { get; set; }
            /// <summary>
            /// The getters hand out the live lists, so Parse and UpdateClearMessagesOnSaveValidity
            /// add to them directly.
            /// </summary>
            List<string> mInvalidFlags = new List<string>();
            public List<string> InvalidFlags
            {
                get
                {
                    return mInvalidFlags;
                }
            }
            /// <summary>
            /// Receives a missing project file, in its resolved absolute form, and any stray
            /// non-flag argument.
            /// </summary>
            List<string> mInvalidPaths = new List<string>();
            public List<string> InvalidPaths
            {
                get
                {
                    return mInvalidPaths;
                }
            }
        }

        /// <summary>
        /// Every argument starting with this, compared ordinally, is treated as a flag, including a
        /// bare '/'.
        /// </summary>
        private const string FlagStart = "/";
        /// <summary>
        /// Separates the timestamp fields in GenerateDefaultReportPath. UIDAppendPrefix goes before
        /// the counter that GetFileNameDuplicateSafe appends.
        /// </summary>
        private const string DateTimeSeparator = "-";
        private const string UIDAppendPrefix = "_";

        // Handlers
        List<EventHandler> handlersToUnhookFromOpenProject = new List<EventHandler>();
        /// <summary>
        /// Each list records the handlers subscribed to one AnalyzerUIManager End event, so that
        /// UnhookHandlers removes exactly those handlers.
        /// </summary>
        List<EventHandler> handlersToUnhookFromAnalyze = new List<EventHandler>();
        List<EventHandler> handlersToUnhookFromSave = new List<EventHandler>();
        List<EventHandler> handlersToUnhookFromReport = new List<EventHandler>();

        /// <summary>
        /// Process sets these, and the event handlers read them later when the manager raises its
        /// events.
        /// </summary>
        AnalyzerUIManager mAnalyzerManager;
        AnalyzerAppForm mAnalyzerForm;
        /// <summary>
        /// Kept so the handlers can still read the project path, the report path and the
        /// ClearMessagesOnSave choice after Process has returned.
        /// </summary>
        private AnalyzerCommandLineOptions mOptions;

        // Useful constant strings
        private static string ReportIndicator
            = Utilities.LocalizeString("REPORT_PREFIX", Utilities.ANALYZER_LOCSTRING_SECTION);

        /// <summary>
        /// Used only for generated default report names; an explicit report path is used as given.
        /// </summary>
        private static string ReportExtension = ".xml";

        /// <summary>
        /// Flag names are read from the localized string section when the class is first used, so
        /// the accepted spellings follow the localization. IsSpecifiedTypeOfFlag matches them
        /// ignoring case.
        /// </summary>
        private static string FlagHelp
            = Utilities.LocalizeString("FLAG_HELP", Utilities.ANALYZER_LOCSTRING_SECTION);

        /// <summary>
        /// '/?' is accepted as a help flag in addition to the localized one.
        /// </summary>
        private static string FlagHelpAlternate1 = "?";

        private static string FlagHide
            = Utilities.LocalizeString("FLAG_HIDE", Utilities.ANALYZER_LOCSTRING_SECTION);

        private static string FlagAnalyze
            = Utilities.LocalizeString("FLAG_ANALYZE", Utilities.ANALYZER_LOCSTRING_SECTION);

        private static string FlagReport
            = Utilities.LocalizeString("FLAG_REPORT", Utilities.ANALYZER_LOCSTRING_SECTION);

        private static string FlagSave
            = Utilities.LocalizeString("FLAG_SAVE", Utilities.ANALYZER_LOCSTRING_SECTION);

        private static string FlagClearMessagesOnSave
            = Utilities.LocalizeString("FLAG_CLEAR_MESSAGES_ON_SAVE", Utilities.ANALYZER_LOCSTRING_SECTION);

        private static string FlagClose
            = Utilities.LocalizeString("FLAG_CLOSE", Utilities.ANALYZER_LOCSTRING_SECTION);

        /// <summary>
        /// Throws ArgumentNullException if any argument is null. The manager and form are stored
        /// before parsing because the handlers that executeOptions hooks use them later.
        /// </summary>
        internal void Process(string[] commandLineArgs,
                              AnalyzerUIManager analyzerUIManager,
                              AnalyzerAppForm analyzerForm)
        {
            if ((null == commandLineArgs) ||
                (null == analyzerUIManager) ||
                (null == analyzerForm))
            {
                throw new ArgumentNullException();
            }

            mAnalyzerManager = analyzerUIManager;
            mAnalyzerForm = analyzerForm;

            // 1) Parse the command line options into a custom data structure
            mOptions = Parse(commandLineArgs);

            // 2) Execute the options one by one
            executeOptions(mOptions, analyzerForm);
        }

        /// <summary>
        /// Does the immediate work first, then takes one of two mutually exclusive paths: schedule
        /// an early Close, or schedule the project steps. If neither applies, as with no arguments
        /// or only the hide flag, nothing is hooked and the UI stays open.
        /// </summary>
        private void executeOptions(AnalyzerCommandLineOptions options,
                                    AnalyzerAppForm analyzerForm)
        {
            if ((null == options) ||
                (null == analyzerForm))
            {
                throw new ArgumentNullException();
            }

            if (null == mAnalyzerManager)
            {
                // Process must run first, because every scheduled handler relies on the stored
                // manager.
                throw new Exception("mAnalyzerManager was not properly initialized.");
            }

            ExecuteSynchronousOptions(options, analyzerForm);

            if (options.ShouldShutDownBeforePerformingProjectOperations)
            {
                CloseImmediatelyAfterStartup();
            }

            if (options.PerformOperationsRequiringProject)
            {
                // We need EndInitialization because that is where any Projects opened via the
                // Command Line would be loaded into the UI via the AnalyzerUIManager.
                EventHandler openProject = new EventHandler(OpenProject);
                // Opening waits for initialization, and every later step is hooked to the End
                // event of the step before it.
                mAnalyzerManager.EndInitialization += openProject;

                // (we want analyze, generate the report, or save next)
                List<EventHandler> handlerList = new List<EventHandler>();
                // Ends up naming the last requested step, because each later if overwrites it.
                // That step's End event receives UnhookHandlers below.
                string handlerToUnhookUsingCloseMethod = null;
                if (options.RunAnalysis)
                {
                    EventHandler analyze = PerformAnalysis;
                    handlerList.Add(analyze);
                    handlerToUnhookUsingCloseMethod = "Analyze";
                }
                if (options.GenerateReport)
                {
                    EventHandler report = GenerateReport;
                    handlerList.Add(report);
                    handlerToUnhookUsingCloseMethod = "Report";
                }
                if (options.Save)
                {
                    EventHandler save = Save;
                    handlerList.Add(save);
                    handlerToUnhookUsingCloseMethod = "Save";
                }
                if (options.CloseUI)
                {
                    EventHandler close = Close;
                    handlerList.Add(close);
                    handlerToUnhookUsingCloseMethod = "Close";
                }

                // (hook them up in order)
                int currentHandlerIndex = 0;
                // Example: with a project, the report flag and the save flag, handlerList is
                // [GenerateReport, Save]. GenerateReport goes on EndOpenProject, the report check
                // puts Save on EndGenerateReport, and the save check finds no entry left. A flag's
                // End event consumes the next entry only if that flag's own step was requested,
                // which keeps the chain aligned.
                int handlerCount = handlerList.Count;
                // The first requested step always starts when the project finishes opening.
                if (currentHandlerIndex < handlerCount)
                {
                    handlersToUnhookFromOpenProject.Add(handlerList[currentHandlerIndex]);
                    mAnalyzerManager.EndOpenProject += handlerList[currentHandlerIndex++];
                }
                if (options.RunAnalysis && currentHandlerIndex < handlerCount)
                {
                    handlersToUnhookFromAnalyze.Add(handlerList[currentHandlerIndex]);
                    mAnalyzerManager.EndAnalysis += handlerList[currentHandlerIndex++];
                }
                if (options.GenerateReport && currentHandlerIndex < handlerCount)
                {
                    handlersToUnhookFromReport.Add(handlerList[currentHandlerIndex]);
                    mAnalyzerManager.EndGenerateReport += handlerList[currentHandlerIndex++];
                }
                if (options.Save && currentHandlerIndex < handlerCount)
                {
                    handlersToUnhookFromSave.Add(handlerList[currentHandlerIndex]);
                    mAnalyzerManager.EndSave += handlerList[currentHandlerIndex++];
                }

                // Look at analysis results at the very end.
                if (options.RunAnalysis)
                {
                    // Subscribed after the next-step handler, so on EndAnalysis the handler that
                    // starts the following step is called before this one sets the exit code from
                    // the results.
                    handlersToUnhookFromAnalyze.Add(UpdateErrorCodeBasedOnAnalysisResults);
                    mAnalyzerManager.EndAnalysis += UpdateErrorCodeBasedOnAnalysisResults;
                }

                // The default branch is reached only when a project path was the sole request.
                // Nothing was added to the lists, so the call there removes nothing.
                switch (handlerToUnhookUsingCloseMethod)
                {
                    case "Close":
                        // Don't need this, b/c the app closes before you can unhook
                        break;
                    case "Analyze":
                        mAnalyzerManager.EndAnalysis += UnhookHandlers;
                        break;
                    case "Report":
                        mAnalyzerManager.EndGenerateReport += UnhookHandlers;
                        break;
                    case "Save":
                        mAnalyzerManager.EndSave += UnhookHandlers;
                        break;
                    default:
                        UnhookHandlers(this, EventArgs.Empty);
                        break;
                }
            }
        }

        /// <summary>
        /// Used when usage is printed, the options are invalid, or the close flag came without any
        /// project step. The app still starts, then exits when initialization ends.
        /// </summary>
        private void CloseImmediatelyAfterStartup()
        {
            mAnalyzerManager.EndInitialization += Close;
        }

        /// <summary>
        /// Does the work that needs no project: the usage text, minimizing the window, and error
        /// messages with their exit codes.
        /// </summary>
        private void ExecuteSynchronousOptions(AnalyzerCommandLineOptions options,
                                               AnalyzerAppForm analyzerForm)
        {
            var errorInOptions = options.ErrorInOptions;
            if (options.ShouldPrintHelp)
            {
                DisplayCommandLineUsage();
                if (errorInOptions)
                {
                    // A blank line separates the usage text from the error messages that
                    // ReportOptionErrors writes next.
                    WriteLine("");
                }
            }
            if (options.Hidden)
            {
                analyzerForm.WindowState = FormWindowState.Minimized;
            }

            ReportOptionErrors(options, analyzerForm);
        }

        /// <summary>
        /// Each check overwrites ExitCode, so the last one that applies wins. Example: an unknown
        /// flag plus '/Analyze' without a project sets InvalidFlags and then InvalidPaths.
        /// </summary>
        private void ReportOptionErrors(AnalyzerCommandLineOptions options,
                                        AnalyzerAppForm analyzerForm)
        {
            if (options.InvalidPaths.Count > 0)
            {
                analyzerForm.ExitCode
                    = AnalyzerAppForm.ExitStatusOptions.InvalidPaths;

                string error
                    = GetMessageForInvalidOptions("INVALID_COMMAND_LINE_PATHS", options.InvalidPaths);
                WriteLine(error);
            }
            if (options.InvalidFlags.Count > 0)
            {
                List<string> invalidFlags = options.InvalidFlags;

                analyzerForm.ExitCode
                    = AnalyzerAppForm.ExitStatusOptions.InvalidFlags;

                string error
                    = GetMessageForInvalidOptions("INVALID_COMMAND_LINE_FLAGS", invalidFlags);
                WriteLine(error);

                // Adds an extra explanation when the clear-messages-on-save flag was marked
                // invalid for coming without the save flag.
                if (invalidFlags.Contains(FlagClearMessagesOnSave))
                {
                    string more
                        = Utilities.LocalizeString("INVALID_CLEARMESSAGESONSAVE", Utilities.ANALYZER_LOCSTRING_SECTION);
                    WriteLine(more);
                }
            }
            if (options.NeedProjectButDontHaveIt)
            {
                analyzerForm.ExitCode
                    = AnalyzerAppForm.ExitStatusOptions.InvalidPaths;

                // The %1 in this message is filled from InvalidPaths, which holds the missing
                // project file when argument 0 named one.
                var error = GetMessageForInvalidOptions("NEEDED_PROJECT_BUT_DIDNT_GET", options.InvalidPaths);
                WriteLine(error);
            }
        }

        /// <summary>
        /// Replaces %1 in the localized text with the entries, each in single quotes and joined by
        /// commas without spaces. Example: ['a.seq', 'b'] gives 'a.seq','b', and an empty list
        /// gives an empty string.
        /// </summary>
        private string GetMessageForInvalidOptions(string stringLabel,
                                                   List<string> badOptions)
        {

            string message =
                Utilities.LocalizeString(stringLabel, Utilities.ANALYZER_LOCSTRING_SECTION);
            string replacement = "";
            bool firstReported = true;
            foreach (string invalidPath in badOptions)
            {
                if (!firstReported)
                {
                    replacement += ",";
                }
                else
                {
                    firstReported = false;
                }
                replacement += "'" + invalidPath + "'";
            }
            message = message.Replace("%1", replacement);
            return message;
        }

        private void DisplayCommandLineUsage() {
            WriteLine(Utilities.LocalizeString("COMMAND_LINE_USAGE", Utilities.ANALYZER_LOCSTRING_SECTION));
        }

        private void WriteLine(string toWrite)
        {
            // ConsoleWriter sends the text to redirected standard output, or else to the console
            // of the parent process.
            ConsoleWriter.WriteLine(toWrite);
        }

        /// <summary>
        /// Removes every recorded step handler and result handler from the four End events. It is
        /// hooked to the last step, so those handlers do not run again if the manager raises the
        /// same events later.
        /// </summary>
        private void UnhookHandlers(object caller, EventArgs e)
        {
            UnhookHandlersFromOpenProject();
            UnhookHandlersFromAnalyze();
            UnhookHandlersFromSave();
            UnhookHandlersFromReport();
        }
        private void UnhookHandlersFromOpenProject()
        {
            foreach(var handler in handlersToUnhookFromOpenProject)
            {
                mAnalyzerManager.EndOpenProject -= handler;
            }
        }
        private void UnhookHandlersFromAnalyze()
        {
            foreach (var handler in handlersToUnhookFromAnalyze)
            {
                mAnalyzerManager.EndAnalysis -= handler;
            }
        }
        private void UnhookHandlersFromSave()
        {
            foreach (var handler in handlersToUnhookFromSave)
            {
                mAnalyzerManager.EndSave -= handler;
            }
        }
        private void UnhookHandlersFromReport()
        {
            foreach (var handler in handlersToUnhookFromReport)
            {
                mAnalyzerManager.EndGenerateReport -= handler;
            }
        }

        /// <summary>
        /// Only an error or warning severity changes ExitCode; any other result leaves the code as
        /// earlier handling set it.
        /// </summary>
        private void UpdateErrorCodeBasedOnAnalysisResults(object caller, EventArgs e)
        {
            var projectSeverity = mAnalyzerManager.GetProjectMessageSeverity();
            if (projectSeverity == OutputMessageSeverityTypes.OutputMessageSeverityError)
            {
                mAnalyzerForm.ExitCode
                    = AnalyzerAppForm.ExitStatusOptions.ReportErrors;
            }
            else if (projectSeverity == OutputMessageSeverityTypes.OutputMessageSeverityWarning)
            {
                mAnalyzerForm.ExitCode
                    = AnalyzerAppForm.ExitStatusOptions.ReportWarnings;
            }
        }

        private void OpenProject(object caller, EventArgs e)
        {
            // Runs on EndInitialization. The next requested step waits on EndOpenProject.
            mAnalyzerManager.OpenProject(mOptions.ProjectFilePath, false);
        }
        private void PerformAnalysis(object caller, EventArgs e)
        {
            mAnalyzerManager.StartAnalysis();
        }
        /// <summary>
        /// Only UnauthorizedAccessException becomes a message and the InvalidPaths exit code; other
        /// exceptions from the report call are not caught here.
        /// </summary>
        private void GenerateReport(object caller, EventArgs e)
        {
            try { 
                mAnalyzerManager.GenerateReportUsingPath(mOptions.ReportFilePath);
            }
            catch(UnauthorizedAccessException)
            {
                string cannotWriteMessage =
                    Utilities.LocalizeString("CANNOT_WRITE_REPORT_FILE", Utilities.ANALYZER_LOCSTRING_SECTION);
                cannotWriteMessage = cannotWriteMessage.Replace("%1", mOptions.ReportFilePath);
                mAnalyzerForm.ExitCode
                    = AnalyzerAppForm.ExitStatusOptions.InvalidPaths;
                WriteLine(cannotWriteMessage);
            }
        }

        /// <summary>
        /// A read-only project is marked failed before the save is attempted, so the clear step is
        /// skipped for it.
        /// </summary>
        private void Save(object caller, EventArgs e)
        {
            bool saveFailed = false;
            if (mAnalyzerManager.ProjectIsReadOnly)
            {
                saveFailed = true;

            }
            try
            {
                // Messages are cleared before saving, so the saved project no longer contains
                // them. A read-only project keeps them, and its save still runs (it ends the step)
                // but counts as failed.
                if (mOptions.ClearMessagesOnSave && !saveFailed)
                {
                    mAnalyzerManager.ClearMessages();
                }

                // Failure is sticky: a project already marked failed stays failed even if
                // SaveProjectNoDialogs returns true.
                saveFailed = !mAnalyzerManager.SaveProjectNoDialogs() || saveFailed;
            }
            catch (Exception)
            {
                // Any exception from clearing or saving counts as a failed save and is not
                // rethrown.
                saveFailed = true;
            }

            // The same message and the InvalidPaths exit code cover read-only, false-result and
            // exception failures alike.
            if (saveFailed)
            {
                string cannotWriteMessage =
                    Utilities.LocalizeString("CANNOT_WRITE_PROJECT", Utilities.ANALYZER_LOCSTRING_SECTION);
                cannotWriteMessage = cannotWriteMessage.Replace("%1", mOptions.ProjectFilePath);
                WriteLine(cannotWriteMessage);
                mAnalyzerForm.ExitCode = AnalyzerAppForm.ExitStatusOptions.InvalidPaths;
            }
        }
        private void Close(object caller, EventArgs e)
        {
            // Hooked either to EndInitialization for an early exit, or as the last step of the
            // chain.
            Application.Exit();
        }


        //
        // Below contains code to parse the Command line and convert its contents into the
        // "AnalyzerCommandLineOptions" structure which is then used to Process the Command Line options
        //

        private AnalyzerCommandLineOptions Parse(string[] commandLineArgs)
        {
            // Argument 0 is read as the project path unless it starts with the flag prefix. Every
            // argument, index 0 included, is then scanned for flags.
            var commandLineOptions = new AnalyzerCommandLineOptions();

            if (commandLineArgs == null ||
                commandLineArgs.Length == 0)
            {
                // No arguments yield the defaults: nothing is requested and there are no errors,
                // so the UI starts normally.
                return commandLineOptions;
            }

            // Project comes first, it isn't specified with a FLAG
            ProcessProjectFilePath(commandLineArgs[0], commandLineOptions);

            // Process the rest (so their order doesn't matter)
            int i = 0;
            // Starts true so that the first non-flag argument met, normally the project path at
            // index 0 already handled above, is not listed as invalid. The report flag sets it
            // again so that its path argument is skipped, and every other non-flag argument is
            // invalid. Example: 'p.tsaproj /Report out.xml extra' lists only 'extra'.
            bool isReportFollowingProject = true;
            foreach (string cmdLineArg in commandLineArgs)
            {
                if (IsFlag(cmdLineArg))
                {
                    if (IsHelpFlag(cmdLineArg))
                    {
                        commandLineOptions.Help = true;
                    }
                    else if (IsHideFlag(cmdLineArg))
                    {
                        commandLineOptions.Hidden = true;
                    }
                    else if (IsAnalyzeFlag(cmdLineArg))
                    {
                        commandLineOptions.RunAnalysis = true;
                    }
                    else if (IsReportFlag(cmdLineArg))
                    {
                        commandLineOptions.GenerateReport = true;

                        // The report path is the next argument only if one exists and is not a
                        // flag. ProjectFilePath is already known here because argument 0 was
                        // processed before this loop.
                        if (commandLineArgs.Length > i + 1 &&
                            !IsFlag(commandLineArgs[i + 1]))
                        {
                            isReportFollowingProject = true;
                            String reportPath = commandLineArgs[i + 1];
                            if (!Path.IsPathRooted(reportPath))
                            {
                                // A relative report path is placed in the project's directory,
                                // unlike the project path, which is resolved against the current
                                // directory. Example: project <dir>\a.tsaproj with 'r.xml' gives
                                // <dir>\r.xml.
                                commandLineOptions.ReportFilePath
                                    = Path.GetDirectoryName(commandLineOptions.ProjectFilePath) +
                                      Path.DirectorySeparatorChar +
                                      reportPath;
                            }
                            else
                            {
                                commandLineOptions.ReportFilePath = reportPath;
                            }
                        }
                        else
                        {
                            // With no path after the report flag, a unique timestamped name next
                            // to the project is generated; the result is null when there is no
                            // project.
                            commandLineOptions.ReportFilePath =
                                GenerateDefaultReportPath(commandLineOptions);
                        }
                    }
                    else if (isSaveFlag(cmdLineArg))
                    {
                        commandLineOptions.Save = true;
                    }
                    else if (isClearMessagesOnSaveFlag(cmdLineArg))
                    {
                        commandLineOptions.ClearMessagesOnSave = true;
                    }
                    else if (isCloseFlag(cmdLineArg))
                    {
                        commandLineOptions.CloseUI = true;
                    }
                    else
                    {
                        // Anything with the flag prefix that matches no known flag ends up here,
                        // including a bare '/'.
                        commandLineOptions.InvalidFlags.Add(cmdLineArg);
                    }
                }
                else
                {
                    // Not necessary for <Project> as this is handled in front (the first argument)
                    // However, report needs this (path immediately following /Report AND does not
                    // start with / (since that would be an Flag called path)

                    if (!isReportFollowingProject)
                    {
                        commandLineOptions.InvalidPaths.Add(cmdLineArg);
                    }
                    isReportFollowingProject = false;
                }
                ++i;
            }

            return commandLineOptions;
        }

        /// <summary>
        /// Builds
        /// &lt;projectDir&gt;\&lt;projectName&gt;_&lt;ReportIndicator&gt;-year-month-day-hour-minute-second.xml
        /// from local time, with the hour on the 24-hour clock. GetFileNameDuplicateSafe then adds
        /// a counter if that file already exists. Returns null when there is no project.
        /// </summary>
        private string GenerateDefaultReportPath(AnalyzerCommandLineOptions options)
        {
            if (options.ProjectFilePath != null)
            {
                var projectDirectory = Path.GetDirectoryName(options.ProjectFilePath);
                // '00.##' pads an integer to at least two digits, so 7 becomes '07' and 12 stays
                // '12'. Integers never show a decimal part.
                const string numberFormat = "00.##";
                DateTime now = DateTime.Now;
                var year = now.Year.ToString();
                var month = now.Month.ToString(numberFormat);
                var day = now.Day.ToString(numberFormat);
                var hour = now.Hour.ToString(numberFormat);
                var minute = now.Minute.ToString(numberFormat);
                var second = now.Second.ToString(numberFormat);
                var dateTime = DateTimeSeparator + year + DateTimeSeparator + month + DateTimeSeparator + day +
                               DateTimeSeparator + hour + DateTimeSeparator;
                dateTime += minute + DateTimeSeparator + second;

                var projFile = Path.GetFileNameWithoutExtension(options.ProjectFilePath);
                const string reportIndicatorPrefix = "_";
                var prefixWithoutExtension = projectDirectory + Path.DirectorySeparatorChar +
                                        projFile + reportIndicatorPrefix + ReportIndicator + dateTime;

                return GetFileNameDuplicateSafe(prefixWithoutExtension, ReportExtension);
            }
            return null;
        }

        /// <summary>
        /// Returns the plain name if no such file exists; otherwise it tries the suffixes _2, _3
        /// and so on until a name is free. Example: with r.xml and r_2.xml present, it returns
        /// r_3.xml. Existence is only checked at call time, and no file is created.
        /// </summary>
        private string GetFileNameDuplicateSafe(string prefixWithoutExtension, string extension)
        {
            int number = 2;
            if (!File.Exists(prefixWithoutExtension + extension))
            {
                return prefixWithoutExtension + extension;
            }

            bool found = false;
            string withNumber = null;
            while (!found)
            {
                withNumber = prefixWithoutExtension + UIDAppendPrefix + number.ToString() + extension;
                if (!File.Exists(withNumber))
                {
                    found = true;
                }
                ++number;
            }
            return withNumber;
        }
        /// <summary>
        /// Prepends zeros up to numberOfDigits. Example: ('7', 3) gives '007'; a string that is
        /// already that long or longer is returned unchanged.
        /// </summary>
        private string PadWithZeroToSize(string number, int numberOfDigits)
        {
            var digitLackingByNumber = numberOfDigits - number.Length;
            if (digitLackingByNumber > 0)
            {
                string zeroes = "";
                for (var nZeroes = digitLackingByNumber; nZeroes > 0; --nZeroes)
                {
                    zeroes += "0";
                }
                number = zeroes + number;
            }

            return number;
        }

        /// <summary>
        /// A flag at index 0 means there is no project. A relative path is resolved against the
        /// current directory. A missing file is added to InvalidPaths in that resolved form, and
        /// ProjectFilePath stays null.
        /// </summary>
        private void ProcessProjectFilePath(string projectPath,
                                            AnalyzerCommandLineOptions options)
        {
            // If we specified a flag as the 0th entry, then no project, just return
            if (IsFlag(projectPath))
            {
                return;
            }
            else
            {
                if (!Path.IsPathRooted(projectPath))
                {
                    projectPath = Path.Combine(System.Environment.CurrentDirectory, projectPath);
                }

                if (!File.Exists(projectPath))
                {
                    options.InvalidPaths.Add(projectPath);
                    return;
                }
                options.ProjectFilePath = projectPath;
            }
        }
        private bool IsFlag(string commandLineArg)
        {
            return getFlagString(commandLineArg) != null;
        }
        /// <summary>
        /// Returns the text after the prefix, or null for a non-flag. A bare '/' gives an empty
        /// string, which still counts as a flag.
        /// </summary>
        private string getFlagString(string commandLineArg)
        {
            if (commandLineArg.StartsWith(FlagStart, StringComparison.Ordinal))
            {
                return commandLineArg.Substring(FlagStart.Length);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Compares the whole flag name ordinally, ignoring case, so a flag that only begins with a
        /// known name is not accepted.
        /// </summary>
        private bool IsSpecifiedTypeOfFlag(string cmdLineArg, string fullFlag)
        {
            string flagString = getFlagString(cmdLineArg);
            if (flagString == null)
            {
                return false;
            }
            else
            {
                return string.Equals(flagString, fullFlag, StringComparison.OrdinalIgnoreCase);
            }
        }
        private bool IsHideFlag(string cmdLineArg)
        {
            return IsSpecifiedTypeOfFlag(cmdLineArg, FlagHide);
        }
        private bool IsHelpFlag(string cmdLineArg)
        {
            bool alternate1 = IsSpecifiedTypeOfFlag(cmdLineArg, FlagHelpAlternate1);
            bool main =  IsSpecifiedTypeOfFlag(cmdLineArg, FlagHelp);
            return alternate1 || main;
        }
        private bool IsAnalyzeFlag(string cmdLineArg)
        {
            return IsSpecifiedTypeOfFlag(cmdLineArg, FlagAnalyze);
        }
        private bool IsReportFlag(string cmdLineArg)
        {
            return IsSpecifiedTypeOfFlag(cmdLineArg, FlagReport);
        }
        private bool isCloseFlag(string cmdLineArg)
        {
            return IsSpecifiedTypeOfFlag(cmdLineArg, FlagClose);
        }
        private bool isSaveFlag(string cmdLineArg)
        {
            return IsSpecifiedTypeOfFlag(cmdLineArg, FlagSave);
        }
        private bool isClearMessagesOnSaveFlag(string cmdLineArg)
        {
            return IsSpecifiedTypeOfFlag(cmdLineArg, FlagClearMessagesOnSave);
        }
    }
}
