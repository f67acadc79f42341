using System;
using System.IO;
using System.Xml.Serialization;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// An export connector of the release host: its name, the programs (ProgIDs) of its setup
    /// and its release scripts, and the script ID it is registered under. Stored as XML.
    /// </summary>
    [Serializable]
    public class ExportConnectorInfo
    {
        public string LocalizedName { get; set; }

        public string SetupProgID { get; set; }

        public string ReleaseProgID { get; set; }

        public bool SupportsOriginalFileName { get; set; }

        public Guid ScriptId { get; set; }

        /// <summary>
        /// A connector needs a name and both its programs.
        /// </summary>
        [XmlIgnore]
        public bool IsValid
        {
            get { return !String.IsNullOrEmpty(LocalizedName) && !String.IsNullOrEmpty(SetupProgID) && !String.IsNullOrEmpty(ReleaseProgID); }
        }

        /// <summary>
        /// A connector may replace a registered one only when it is the same connector: the same
        /// name and the same programs.
        /// </summary>
        public bool ValidVersionExt(ExportConnectorInfo registered)
        {
            return Equals(registered);
        }

        public override bool Equals(object obj)
        {
            ExportConnectorInfo other = obj as ExportConnectorInfo;
            return other != null && LocalizedName == other.LocalizedName && SetupProgID == other.SetupProgID && ReleaseProgID == other.ReleaseProgID;
        }

        public override int GetHashCode()
        {
            return (LocalizedName ?? String.Empty).GetHashCode();
        }

        [XmlIgnore]
        public Stream Stream
        {
            get
            {
                MemoryStream stream = new MemoryStream();
                new XmlSerializer(typeof(ExportConnectorInfo)).Serialize(stream, this);
                stream.Position = 0;
                return stream;
            }
        }
    }
}
