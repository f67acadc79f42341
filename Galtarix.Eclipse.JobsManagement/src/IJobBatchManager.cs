namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// Checks the names of the batches of a job.
    /// </summary>
    public interface IJobBatchManager
    {
        void ValidateBatchName(string jobName, string jobBatchesPath, string batchName);
    }
}
