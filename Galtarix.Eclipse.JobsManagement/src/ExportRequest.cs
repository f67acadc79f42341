/*
 * Bundles everything one export needs into a serializable object: the item, batch path, license
 * level, license data and release script data. All fields are readonly and set once by the
 * constructor.
 */
using System;

using Galtarix.Eclipse.Toolkit;

namespace Galtarix.Eclipse.JobsManagement
{
    [Serializable]
    public class ExportRequest
    {
        public readonly ExportDataItem ExportItem;
        /// <summary>
        /// This initializer never survives construction, because the constructor always assigns the
        /// argument it is given.
        /// </summary>
        public readonly EclipseLicenseLevel LicenseLevel = EclipseLicenseLevel.EclipseLicenseEnd;
        public readonly ExportLicenseData LicenseData;
        public readonly Galtarix.Eclipse.EclipseStorage.Metadata.ReleaseScriptData ReleaseScriptData;
        public readonly string BatchPath = string.Empty;

        public ExportRequest( ExportDataItem item, string batchPath, EclipseLicenseLevel licenseLevel, ExportLicenseData licenseData, Galtarix.Eclipse.EclipseStorage.Metadata.ReleaseScriptData releaseScriptData )
        {
            ExportItem = item;
            BatchPath = batchPath;
            LicenseLevel = licenseLevel;
            LicenseData = licenseData;
            ReleaseScriptData = releaseScriptData;
        }
    }
}
