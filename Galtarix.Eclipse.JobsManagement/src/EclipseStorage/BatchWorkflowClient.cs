using System;
using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseStorage.Shared;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// The batch workflow over the storage on this machine: it hands out job and document IDs,
    /// passes a batch on to export and finds the next batch to work on.
    /// </summary>
    public static class BatchWorkflowClient
    {
        private const string CountersFileName = "Counters.txt";
        private static readonly object CountersLock = new object();

        /// <summary>
        /// The workflow runs on this machine's storage; there is no connection to make.
        /// </summary>
        public static void InitializeWorkflowClient()
        {
        }

        public static void TerminateWorkflowClient()
        {
        }

        public static int AcquireJobID()
        {
            return Acquire(0, 1);
        }

        /// <summary>
        /// Reserves count document IDs and returns the first of them.
        /// </summary>
        public static int AcquireDocumentIDs(int count)
        {
            return Acquire(1, count);
        }

        /// <summary>
        /// Takes count numbers from the counter kept in the storage folder (line 0: jobs, line 1:
        /// documents), so that IDs stay unique across runs.
        /// </summary>
        private static int Acquire(int counter, int count)
        {
            lock (CountersLock)
            {
                string file = Path.Combine(Storage.StorageInfo.RootPath, CountersFileName);
                long[] counters = new long[2];
                if (File.Exists(file))
                {
                    string[] lines = File.ReadAllLines(file);
                    for (int i = 0; i < lines.Length && i < counters.Length; i++)
                        long.TryParse(lines[i], out counters[i]);
                }
                int first = (int)counters[counter] + 1;
                counters[counter] += count;
                File.WriteAllLines(file, new[] { counters[0].ToString(), counters[1].ToString() });
                return first;
            }
        }

        /// <summary>
        /// Passes the batch on: it becomes ready for export and nobody holds it.
        /// </summary>
        public static BatchHeader ProcessBatch(string jobName, string batchPath)
        {
            BatchHeader header = BatchHeader.Read(jobName, batchPath);
            if (header == null)
                return null;
            header.State = BatchHeaderState.ReadyForExport;
            header.Owner = header.Workstation = String.Empty;
            header.Write(batchPath);
            return header;
        }

        /// <summary>
        /// The first batch, of the job named or of every job, in one of the states asked for and
        /// not held by someone else; with Lock it is then held by this user.
        /// </summary>
        public static BatchHeader NextBatch(FindNextBatchOptions options)
        {
            IJobStorage jobs = Storage.GetJob(StorageMode.Disk);
            List<string> jobNames = String.IsNullOrEmpty(options.JobName) ? jobs.GetJobNames(false) : new List<string> { options.JobName };
            foreach (string jobName in jobNames)
            {
                JobHeader jobHeader;
                JobMetaDataArgs args = new JobMetaDataArgs(jobName, false) { Type = JobMetaData.Header };
                using (Stream stream = jobs.GetJobMetaData(args))
                    jobHeader = JobHeader.Load(jobName, stream, true);
                string jobBatchesPath = Paths.JobBatchesPath(jobHeader.JobsBatchesPath, jobName);
                foreach (BatchHeader header in Storage.GetBatch(StorageMode.Disk).GetBatchHeaders(jobName, jobBatchesPath))
                {
                    if (!options.States.Contains(header.State) || !header.IsAccessible(options.LicenseLevel, Storage.UserName))
                        continue;
                    if (options.Lock)
                    {
                        header.Owner = Storage.UserName;
                        header.Workstation = Environment.MachineName;
                        header.Write(Paths.GetBatchPath(jobBatchesPath, header.BatchName));
                    }
                    return header;
                }
            }
            return null;
        }
    }
}
