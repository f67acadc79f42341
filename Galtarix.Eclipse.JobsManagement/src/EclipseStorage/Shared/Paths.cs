using System.IO;

namespace Galtarix.Eclipse.EclipseStorage.Shared
{
    /// <summary>
    /// The layout of the storage's folders: a batches root holds a folder per job, which holds a
    /// folder per batch; a job's folder holds its metadata, its zonal samples and its snapshots.
    /// </summary>
    public static class Paths
    {
        public static string JobsBatchesPath(string jobsBatchesRootPath)
        {
            return string.IsNullOrEmpty(jobsBatchesRootPath) ? Storage.StorageInfo.BatchesPath : Path.GetFullPath(jobsBatchesRootPath);
        }

        public static string JobBatchesPath(string jobsBatchesPath, string jobName)
        {
            return Path.Combine(JobsBatchesPath(jobsBatchesPath), jobName);
        }

        public static string GetBatchPath(string jobBatchesPath, string batchName)
        {
            return Path.Combine(jobBatchesPath, batchName);
        }

        public static string JobPath(string jobsPath, string jobName)
        {
            return Path.Combine(jobsPath, jobName);
        }

        public static string JobZonalSamplesPath(string jobPath)
        {
            return Path.Combine(jobPath, "OCR", "Zonal Samples");
        }

        public static string ScriptCABFullName(string scriptsPath, string scriptID)
        {
            return Path.Combine(scriptsPath, scriptID + ".cab");
        }
    }
}
