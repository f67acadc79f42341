/*
 * Holds a job's settings for one release script as a single string. Each of the script's exporters
 * also gets a settings string, kept in a private dictionary keyed by exporter ID.
 */
using System;
using System.Collections.Generic;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// A job's settings for one release script, and those of each of the script's exporters.
    /// </summary>
    [Serializable]
    public class ReleaseScriptData
    {
        private readonly Dictionary<Guid, string> _exporterSettings = new Dictionary<Guid, string>();

        public ReleaseScriptData(Guid scriptId)
        {
            ScriptId = scriptId;
            Settings = String.Empty;
        }

        public Guid ScriptId { get; private set; }

        public string Settings { get; set; }

        public string GetExporterSettings(Guid exporterId)
        {
            string settings;
            // An exporter with no stored settings gives an empty string rather than null.
            return _exporterSettings.TryGetValue(exporterId, out settings) ? settings : String.Empty;
        }

        public void SetExporterSettings(Guid exporterId, string settings)
        {
            // Adds or replaces the entry; a null settings value is stored as given.
            _exporterSettings[exporterId] = settings;
        }
    }
}
