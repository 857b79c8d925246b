// A small working replacement for the analyzer library's analysis and data: system rules, the settings
// file, the project file and the analysis of sequence files as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace AnalyzerUI
{
    /// <summary>In rising order, so the larger value is the more severe one.</summary>
    public enum Severity { Information, Warning, Error }

    /// <summary>A system rule: every line its expression matches is one message.</summary>
    public class Rule
    {
        [XmlAttribute] public string Id;
        [XmlAttribute] public string Name;
        [XmlAttribute] public Severity Severity;
        [XmlText] public string Expression;
    }

    [XmlType("Message")]
    public class AnalyzerMessage
    {
        [XmlAttribute] public Severity Severity;
        [XmlAttribute] public string RuleId;
        [XmlAttribute] public string File;
        [XmlAttribute] public int Line;
        [XmlText] public string Text;
    }

    /// <summary>The settings file beside the program.</summary>
    public class AnalyzerSettings
    {
        public bool CacheSequenceFiles;
        [XmlArrayItem("Project")] public List<string> RecentProjects = new List<string>();
        public List<Rule> Rules;
    }

    /// <summary>A project file: its entries are kept relative to the project's folder.</summary>
    public class Project
    {
        private static readonly XmlSerializer sSerializer = new XmlSerializer(typeof(Project));

        [XmlArrayItem("Entry")] public List<string> Entries = new List<string>();
        public bool IncludeSubdirectories;
        [XmlArrayItem("RuleId")] public List<string> DisabledRuleIds = new List<string>();
        public List<AnalyzerMessage> Messages = new List<AnalyzerMessage>();

        [XmlIgnore] public string FilePath;
        [XmlIgnore] public bool IsModified;

        internal static Project Load(string path)
        {
            Project project;
            using (var reader = new StreamReader(path))
            {
                project = (Project)sSerializer.Deserialize(reader);
            }
            string folder = Path.GetDirectoryName(path);
            project.Entries = project.Entries.Select(entry => Path.GetFullPath(Path.Combine(folder, entry))).ToList();
            project.FilePath = path;
            return project;
        }

        internal void Save(string path)
        {
            var folder = new Uri(Path.GetDirectoryName(path) + Path.DirectorySeparatorChar);
            var saved = (Project)MemberwiseClone();
            saved.Entries = Entries.Select(entry => Uri.UnescapeDataString(folder.MakeRelativeUri(new Uri(entry)).ToString())
                                                       .Replace('/', Path.DirectorySeparatorChar)).ToList();
            using (var writer = new StreamWriter(path))
            {
                sSerializer.Serialize(writer, saved);
            }
        }
    }

    public class Analyzer
    {
        private static readonly XmlSerializer sSerializer = new XmlSerializer(typeof(AnalyzerSettings));

        private readonly string mSettingsPath;
        private readonly Dictionary<string, KeyValuePair<DateTime, string[]>> mCache
            = new Dictionary<string, KeyValuePair<DateTime, string[]>>();

        internal AnalyzerSettings Settings { get; }

        internal Analyzer(string settingsPath)
        {
            mSettingsPath = settingsPath;
            if (File.Exists(settingsPath))
            {
                using (var reader = new StreamReader(settingsPath))
                {
                    Settings = (AnalyzerSettings)sSerializer.Deserialize(reader);
                }
            }
            else
            {
                Settings = new AnalyzerSettings();
                Settings.Rules = new List<Rule>
                {
                    new Rule { Id = "TODO_LEFT", Name = "Unfinished work marked TODO", Severity = Severity.Warning, Expression = @"\bTODO\b" },
                    new Rule { Id = "ABSOLUTE_PATH", Name = "Absolute drive path", Severity = Severity.Error, Expression = @"\b[A-Za-z]:\\" },
                };
            }
        }

        /// <summary>When on, a file is read once for each write time; when off, on every analysis.</summary>
        public bool CacheSequenceFiles
        {
            get { return Settings.CacheSequenceFiles; }
            set
            {
                Settings.CacheSequenceFiles = value;
                mCache.Clear();
                SaveSettings();
            }
        }

        internal void SaveSettings()
        {
            using (var writer = new StreamWriter(mSettingsPath))
            {
                sSerializer.Serialize(writer, Settings);
            }
        }

        /// <summary>One message for each line each rule turned on matches; one Error when the file can't be read.</summary>
        internal List<AnalyzerMessage> AnalyzeFile(string path, ICollection<string> disabledRuleIds)
        {
            var messages = new List<AnalyzerMessage>();
            try
            {
                string[] lines = ReadLines(path);
                foreach (Rule rule in Settings.Rules.Where(rule => !disabledRuleIds.Contains(rule.Id)))
                {
                    var expression = new Regex(rule.Expression);
                    for (int index = 0; index < lines.Length; index++)
                    {
                        if (expression.IsMatch(lines[index]))
                        {
                            messages.Add(new AnalyzerMessage { Severity = rule.Severity, RuleId = rule.Id, File = path, Line = index + 1,
                                                               Text = rule.Name + ": " + lines[index].Trim() });
                        }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                messages.Clear();
                messages.Add(new AnalyzerMessage { Severity = Severity.Error, RuleId = "", File = path, Text = e.Message });
            }
            return messages;
        }

        private string[] ReadLines(string path)
        {
            DateTime writeTime = File.GetLastWriteTimeUtc(path);
            KeyValuePair<DateTime, string[]> cached;
            if (CacheSequenceFiles && mCache.TryGetValue(path, out cached) && cached.Key == writeTime)
            {
                return cached.Value;
            }
            string[] lines = File.ReadAllLines(path);
            if (CacheSequenceFiles)
            {
                mCache[path] = new KeyValuePair<DateTime, string[]>(writeTime, lines);
            }
            return lines;
        }
    }
}
