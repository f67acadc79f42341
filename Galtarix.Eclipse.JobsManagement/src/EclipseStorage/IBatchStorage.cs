using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.DataContract;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Keeps the batches of jobs, each in its own folder under the job's batches folder.
    /// </summary>
    public interface IBatchStorage : Galtarix.Eclipse.JobsManagement.IJobBatchManager
    {
        List<BatchHeader> GetBatchHeaders(string jobName, string jobBatchesPath);
        Stream GetBatchMetaData(string jobName, string batchPath, BatchMetaData type);
        void ValidateBatchesPath(string jobName, string jobBatchesPath, string defaultBatchName);
    }
}
