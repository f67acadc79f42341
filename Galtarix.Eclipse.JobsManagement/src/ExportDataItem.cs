using System;
using Galtarix.Eclipse.EclipseStorage;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// A batch to export, with how it is exported and what follows the export, as its job's
    /// settings say.
    /// </summary>
    [Serializable]
    public class ExportDataItem
    {
        public ExportDataItem(string jobName, string batchName)
        {
            JobName = jobName;
            BatchName = batchName;
        }

        public string JobName { get; private set; }

        public string BatchName { get; private set; }

        public ExportType ExportType { get; set; }

        public bool EndSession { get; set; }

        public bool DeleteBatchAfterExport { get; set; }

        public bool CreateNewBatchAfterExport { get; set; }

        /// <summary>
        /// The name of the snapshot of the job's settings that the export uses, so that later
        /// changes to the job don't reach a queued export.
        /// </summary>
        public string JobProfileSnapShot { get; private set; }

        public void UpdateItemWithJobExportSettings(DiskJob job)
        {
            EndSession = true;
            DeleteBatchAfterExport = job.Profile.DeleteBatchAfterExport;
            CreateNewBatchAfterExport = job.Profile.IsCreateBatchAfterExport;
            JobProfileSnapShot = String.Format("{0:yyyyMMddHHmmss}_{1}", job.LastWriteTime, BatchName);
        }
    }
}
