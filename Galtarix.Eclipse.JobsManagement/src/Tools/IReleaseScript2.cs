using System.Collections.Generic;
using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// A release script whose setup sees the whole job and where the user is in it (the settings
    /// CurrentBatchName, CurrentDocumentNumber and CurrentPageNumber, when there is one).
    /// </summary>
    public interface IReleaseScript2 : IReleaseScript
    {
        void Setup(List<IExporter> exporters, DiskJob job, Dictionary<string, string> settings, ExportLicenseData licenseData);
    }
}
