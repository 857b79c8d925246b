// A plain stand-in for the rest of the host engine API that src/ imports: start-up settings, the
// launcher, help support, the editing types and the process call. Only what src/ names.
using System;

namespace NationalInstruments.TestStand.Utility
{
    public enum InternalStartupOptions { RunTestStandAsLocalServer }

    public class EngineInitializationSettings
    {
        public void SetInternalStartupOption(InternalStartupOptions option, NationalInstruments.TestStand.Interop.API.ApplicationLicenses license)
        {
        }
    }

    public delegate int ApplicationEntryPoint(string[] args);
    public delegate void DisplayErrorCallback(string caption, string message);

    public static class LaunchTestStandApplicationInNewDomain
    {
        /// <summary>Runs the entry point here and returns its result; an escaping exception goes to displayError.</summary>
        public static int LaunchProtectedReturnCode(ApplicationEntryPoint entryPoint, string[] args, string applicationName,
                                                    DisplayErrorCallback displayError, bool protect)
        {
            try
            {
                return entryPoint(args);
            }
            catch (Exception e)
            {
                displayError(applicationName, e.Message);
                return -1;
            }
        }
    }
}

namespace NationalInstruments.TestStand.TSUtils
{
    public interface IHelpSupport
    {
        int HelpID { get; }
        string HelpFilePath { get; }
    }

    public static class TSHelpManager
    {
        public enum HelpIDs { TSAnalyzerApp_OptionsDialog = 9526 }
    }
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
    public interface ITSFileHolder
    {
    }

    public class UndoItemCreator
    {
    }
}

namespace Win32Interop
{
    public static class WindowsFunction
    {
        /// <summary>Ends this process with the given code.</summary>
        public static bool TerminateProcess(IntPtr processHandle, int exitCode)
        {
            Environment.Exit(exitCode);
            return true;
        }
    }
}
