using System;
using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    /// <summary>
    /// Reads an export connector's installation script (.inf): an INI file whose [Scripts]
    /// section lists the scripts, each described by a section of its own name (SetupProgID,
    /// ReleaseProgID, SupportsOriginalFileName, ...). Names and keys are matched ignoring case;
    /// lines starting with ';' are comments.
    /// </summary>
    public class KCECINFReader
    {
        private readonly Dictionary<string, Dictionary<string, string>> m_Sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> m_ScriptNames = new List<string>();

        public KCECINFReader(string infFilePath)
        {
            string current = null;
            foreach (string rawLine in File.ReadAllLines(infFilePath))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    if (!m_Sections.ContainsKey(current))
                    {
                        m_Sections.Add(current, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
                    }
                    continue;
                }
                if (current == null)
                {
                    continue;
                }
                if (string.Equals(current, "Scripts", StringComparison.OrdinalIgnoreCase))
                {
                    // Each line of [Scripts] names a script.
                    m_ScriptNames.Add(line);
                    continue;
                }
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    m_Sections[current][line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
        }

        /// <summary>
        /// The scripts the [Scripts] section lists, in order.
        /// </summary>
        public IEnumerable<string> GetScriptNames()
        {
            return m_ScriptNames;
        }

        /// <summary>
        /// The connector the script's section describes, named by the script; its ScriptId stays
        /// empty until it is registered.
        /// </summary>
        public ExportConnectorInfo ReadScript(string eKey)
        {
            Dictionary<string, string> section;
            if (!m_Sections.TryGetValue(eKey, out section))
            {
                section = new Dictionary<string, string>();
            }

            ExportConnectorInfo connector = new ExportConnectorInfo();
            connector.LocalizedName = eKey;
            connector.SetupProgID = GetValue(section, "SetupProgID");
            connector.ReleaseProgID = GetValue(section, "ReleaseProgID");
            connector.SupportsOriginalFileName = string.Equals(GetValue(section, "SupportsOriginalFileName"), "True", StringComparison.OrdinalIgnoreCase);
            return connector;
        }

        private static string GetValue(Dictionary<string, string> section, string key)
        {
            string value;
            return section.TryGetValue(key, out value) ? value : string.Empty;
        }
    }
}
