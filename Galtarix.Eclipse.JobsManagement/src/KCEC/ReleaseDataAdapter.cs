using System.Collections.Generic;
using KCECReleaseHost;

namespace Galtarix.Eclipse.KCEC.Adapter
{
    /// <summary>
    /// The document the release host's release script releases next: its batch, number, index
    /// values and image files, with the job's setup (custom properties).
    /// </summary>
    public class ReleaseDataAdapter : IReleaseData
    {
        public ReleaseDataAdapter(string batchClassName, string batchName, IDictionary<string, string> customProperties)
        {
            BatchClassName = batchClassName;
            BatchName = batchName;
            CustomProperties = customProperties;
            IndexValues = new List<KeyValuePair<string, string>>();
            ImageFiles = new List<string>();
        }

        public string BatchClassName { get; private set; }

        public string BatchName { get; private set; }

        public int DocumentNumber { get; set; }

        public IDictionary<string, string> CustomProperties { get; private set; }

        public IList<KeyValuePair<string, string>> IndexValues { get; private set; }

        public IList<string> ImageFiles { get; private set; }
    }
}
