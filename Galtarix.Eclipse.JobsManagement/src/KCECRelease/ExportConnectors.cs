using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    /// <summary>
    /// The registered export connectors as connector storage keeps them: an XML document
    /// &lt;ExportConnectors&gt; holding one &lt;ExportConnectorInfo&gt; element per connector, each
    /// as XmlSerializer writes an ExportConnectorInfo.
    /// </summary>
    [XmlRoot("ExportConnectors")]
    public class ExportConnectors
    {
        public ExportConnectors()
        {
            Items = new List<ExportConnectorInfo>();
            Connectors = new Dictionary<Guid, ExportConnectorInfo>();
        }

        [XmlElement("ExportConnectorInfo")]
        public List<ExportConnectorInfo> Items { get; set; }

        /// <summary>
        /// The connectors by script id, as loaded; a later connector with the same id wins.
        /// </summary>
        [XmlIgnore]
        public Dictionary<Guid, ExportConnectorInfo> Connectors { get; private set; }

        /// <summary>
        /// Reads the connectors from the stream; a missing or empty stream holds none.
        /// </summary>
        public static ExportConnectors Load(Stream srm)
        {
            ExportConnectors connectors = new ExportConnectors();
            if (srm != null && !(srm.CanSeek && srm.Length == 0))
            {
                connectors = (ExportConnectors)new XmlSerializer(typeof(ExportConnectors)).Deserialize(srm);
            }
            foreach (ExportConnectorInfo connector in connectors.Items)
            {
                connectors.Connectors[connector.ScriptId] = connector;
            }
            return connectors;
        }
    }
}
