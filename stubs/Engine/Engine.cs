// A plain stand-in for the host engine API that src/ imports: only the members that src/ and the
// analyzer stand-in call. It is not the host: its licence server always refuses, its help viewer is a
// message box, and its root folder is the folder the program runs from.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.Interop.API
{
    public enum ApplicationLicenses { AnalyzerLicense }
    public enum LicenseType { LicenseTypePermanent }
    public enum TypeConflictHandlerTypes { TypeConflictHandlerTypesUI, TypeConflictHandlerTypesSilent }
    [Flags]
    public enum SeqFileLoadOptions { OpenReadOnly = 1, OptionAllowMultipleFileHandle = 2 }
    public enum UnloadSeqFileOptions { UnloadSeqFileDecrementUsageCnt }
    public enum TestStandPaths { TestStandPathConstants_SubdirectoryPath_RootPath, TestStandPathConstants_SubdirectoryPath_BinaryPath }
    /// <summary>In rising order, so the larger value is the more severe one.</summary>
    public enum OutputMessageSeverityTypes { OutputMessageSeverityInformation, OutputMessageSeverityWarning, OutputMessageSeverityError }

    public class SequenceFile
    {
    }

    public class StationOptions
    {
        public string StationModelSequenceFilePath
        {
            get { return Path.Combine(Engine.RootPath, "Models", "StationModel.seq"); }
        }
    }

    public class Engine
    {
        internal static string RootPath
        {
            get { return Path.GetDirectoryName(typeof(Engine).Assembly.Location); }
        }

        /// <summary>The host builds paths with "\\"; here that is the directory separator.</summary>
        public static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public string VersionString
        {
            get { return "1.0 (engine stand-in)"; }
        }

        public StationOptions StationOptions { get; } = new StationOptions();

        /// <summary>The licence server's stand-in: it refuses every request.</summary>
        public void AcquireLicense(ApplicationLicenses license, int licenseType)
        {
            throw new COMException("No licence is available for this application (" + license + ").");
        }

        public void LoadTypePaletteFilesEx(TypeConflictHandlerTypes conflictHandler, int options)
        {
        }

        public SequenceFile GetSequenceFileEx(string path, int loadOptions, TypeConflictHandlerTypes conflictHandler)
        {
            if (!File.Exists(path))
            {
                throw new COMException("The file '" + path + "' does not exist.");
            }
            return new SequenceFile();
        }

        public void ReleaseSequenceFileEx(SequenceFile sequenceFile, int unloadOptions)
        {
        }

        public string GetTestStandPath(TestStandPaths path)
        {
            return RootPath;
        }

        /// <summary>The help viewer's stand-in: names the help file and topic it was asked for.</summary>
        public void DisplayHelpFile(string title, string helpFilePath, string topic, string index, string search, string options)
        {
            string text = "Help file: " + LocalPath(helpFilePath);
            if (!string.IsNullOrEmpty(topic))
            {
                text += "\nTopic: " + topic;
            }
            MessageBox.Show(text, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>Where a message points: a file and a line.</summary>
    public class Locations
    {
        public Locations(string file, int line)
        {
            File = file;
            Line = line;
        }

        public string File { get; }
        public int Line { get; }

        /// <summary>Starts the application with the file and line as its arguments.</summary>
        public void GotoLocationInApplication(string applicationPath, int options)
        {
            Process.Start(applicationPath, "\"" + File + "\" " + Line);
        }
    }
}
