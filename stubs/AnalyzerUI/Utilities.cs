// A small working replacement for the analyzer library's Utilities: the engine, the analyzer and its
// settings, the strings file, message boxes, art and help. Only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.TSUtils;

namespace AnalyzerUI
{
    public static class Utilities
    {
        public const string ANALYZER_LOCSTRING_SECTION = "TESTSTAND_ANALYZER_APP";

        private static Dictionary<string, Dictionary<string, string>> sStrings
            = new Dictionary<string, Dictionary<string, string>>();

        public static Engine Engine { get; private set; }
        public static Analyzer Analyzer { get; private set; }

        /// <summary>The folder the program runs from: the strings and settings files lie there.</summary>
        internal static string ProgramFolder
        {
            get { return Path.GetDirectoryName(typeof(Utilities).Assembly.Location); }
        }

        public static void Initialize()
        {
            Engine = new Engine();
            sStrings = ReadStrings(Path.Combine(ProgramFolder, "AnalyzerStrings.ini"));
            Analyzer = new Analyzer(Path.Combine(ProgramFolder, "AnalyzerSettings.xml"));
        }

        public static void Uninitialize()
        {
            Analyzer = null;
        }

        /// <summary>An ini file: [section] lines, then key=value lines; "\n" in a value is a line break.</summary>
        private static Dictionary<string, Dictionary<string, string>> ReadStrings(string path)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> section = null;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = new Dictionary<string, string>();
                    sections[line.Substring(1, line.Length - 2)] = section;
                }
                else if (section != null && equals > 0 && !line.StartsWith(";"))
                {
                    section[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim().Replace("\\n", "\n");
                }
            }
            return sections;
        }

        /// <summary>The string for the key, or the key itself when the section lacks it.</summary>
        public static string LocalizeString(string key, string section)
        {
            Dictionary<string, string> strings;
            string value;
            if (key != null && sStrings.TryGetValue(section, out strings) && strings.TryGetValue(key, out value))
            {
                return value;
            }
            return key;
        }

        internal static string LocalizeString(string key)
        {
            return LocalizeString(key, ANALYZER_LOCSTRING_SECTION);
        }

        /// <summary>Replaces the text of the control, its child controls and their ToolStrip items.</summary>
        public static void LocalizeStrings(Control control, string section)
        {
            control.Text = LocalizeString(control.Text, section);
            foreach (Control child in control.Controls)
            {
                LocalizeStrings(child, section);
            }
            var toolStrip = control as ToolStrip;
            if (toolStrip != null)
            {
                LocalizeItems(toolStrip.Items, section);
            }
        }

        private static void LocalizeItems(ToolStripItemCollection items, string section)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = LocalizeString(item.Text, section);
                var dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null)
                {
                    LocalizeItems(dropDownItem.DropDownItems, section);
                }
            }
        }

        /// <summary>Art lies under the root folder; missing art is a blank placeholder.</summary>
        public static Icon GetIcon(string relativePath)
        {
            string path = Path.Combine(ProgramFolder, Engine.LocalPath(relativePath));
            return File.Exists(path) ? new Icon(path) : Icon.FromHandle(new Bitmap(16, 16).GetHicon());
        }

        public static Image GetImage(string relativePath)
        {
            string path = Path.Combine(ProgramFolder, Engine.LocalPath(relativePath));
            return File.Exists(path) ? Image.FromFile(path) : new Bitmap(16, 16);
        }

        public static DialogResult ShowMessageBox(string message, MessageBoxIcon icon = MessageBoxIcon.Information,
                                                  MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return MessageBox.Show(message, LocalizeString("MESSAGE_BOX_CAPTION"), buttons, icon);
        }

        public static void DisplayException(Exception exception)
        {
            ShowMessageBox(exception.Message, MessageBoxIcon.Error);
        }

        /// <summary>Shows a topic of the help file; an empty path means the analyzer's own help file.</summary>
        public static void DisplayHelpTopic(string helpFilePath, int helpId)
        {
            if (string.IsNullOrEmpty(helpFilePath))
            {
                helpFilePath = Engine.GetTestStandPath(TestStandPaths.TestStandPathConstants_SubdirectoryPath_RootPath) + "\\Doc\\Help\\Analyzer.chm";
            }
            Engine.DisplayHelpFile(string.Empty, helpFilePath, helpId.ToString(), "", "", "");
        }

        public static void DisplayHelpTopic(TSHelpManager.HelpIDs helpId)
        {
            DisplayHelpTopic(string.Empty, (int)helpId);
        }
    }
}
