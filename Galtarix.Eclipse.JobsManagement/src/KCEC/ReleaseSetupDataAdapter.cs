using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using KCECReleaseHost;

namespace Galtarix.Eclipse.KCEC.Adapter
{
    /// <summary>
    /// A job's release setup as the release host's setup script reads and sets it: what the job
    /// tells the script (ProgID, batch class, index fields, options) and the script's own custom
    /// properties, which are what SerializeSettings keeps with the job.
    /// </summary>
    public class ReleaseSetupDataAdapter : ISetupData
    {
        private readonly Dictionary<string, string> m_CustomProperties = new Dictionary<string, string>();

        public ReleaseSetupDataAdapter()
        {
            IndexFields = new IndexFieldsAdapter();
            New = true;
        }

        /// <summary>
        /// Raised when the setup script applies its data.
        /// </summary>
        public event EventHandler SetupDataApplied;

        /// <summary>
        /// The ProgID of the connector's setup script.
        /// </summary>
        public string ProgID { get; set; }

        public int ServicePackVersion { get; set; }

        public int BatchClassID { get; set; }

        public string BatchClassName { get; set; }

        public bool SupportOriginalFileNames { get; set; }

        public bool GaltarixPDFDocClassEnabled { get; set; }

        /// <summary>
        /// Whether the first page of each document is left out when releasing.
        /// </summary>
        public bool SkipFirstPage { get; set; }

        public IndexFieldsAdapter IndexFields { get; private set; }

        public VariableInterfaceAdapter VariableInterface { get; set; }

        public IDictionary<string, string> CustomProperties
        {
            get { return m_CustomProperties; }
        }

        /// <summary>
        /// True until settings are read or applied: the connector was never set up for the job.
        /// </summary>
        public bool New { get; private set; }

        public void Apply()
        {
            New = false;
            if (SetupDataApplied != null)
            {
                SetupDataApplied(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The custom properties as XML: &lt;Settings&gt;&lt;Property Name="..."&gt;value&lt;/Property&gt;...
        /// </summary>
        public string SerializeSettings()
        {
            return new XElement("Settings",
                m_CustomProperties.Select(p => new XElement("Property", new XAttribute("Name", p.Key), p.Value))).ToString();
        }

        /// <summary>
        /// Replaces the custom properties with those of SerializeSettings' text; empty text
        /// leaves none, and the setup New.
        /// </summary>
        public void DeserializeSettings(string settings)
        {
            m_CustomProperties.Clear();
            New = string.IsNullOrEmpty(settings);
            if (New)
            {
                return;
            }
            foreach (XElement property in XElement.Parse(settings).Elements("Property"))
            {
                m_CustomProperties[(string)property.Attribute("Name")] = property.Value;
            }
        }
    }
}
