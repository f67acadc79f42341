/*
 * Defines what a job store must offer: listing, naming, renaming, copying and deleting jobs and
 * templates, and reading and writing their metadata parts, snapshots, validation scripts and zonal
 * samples. Metadata moves as streams described by a JobMetaDataArgs. The args name the job and say
 * whether it is a template, along with the part type and, where needed, the snapshot, workstation
 * or script ID. Callers pass batch folder paths in rather than the store holding them, so one
 * store can serve jobs whose batches live under different roots.
 */
using System.Collections.Generic;
using System.IO;

namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Keeps jobs and job templates: their metadata (header, profile, scan settings, session and
    /// validation script), snapshots and zonal samples.
    /// </summary>
    public interface IJobStorage
    {
        List<string> GetJobNames(bool isTemplate);
        bool JobExists(string jobName, bool isTemplate);
        string GetJobPath(string jobName, bool isTemplate);
        string GetJobsBatchesRootPath();
        void ValidateJobName(string jobsBatchesRootPath, string jobName, bool isTemplate);
        void VerifyRenameJob(string newJobName, string jobBatchesPath);
        void RenameJob(string jobName, string jobsBatchesPath, string newJobName);
        void DeleteJob(string jobName, string jobsBatchesPath, bool isTemplate);
        void DeleteJobProfile(string jobName, bool isTemplate);
        void NewJobFromTemplate(string jobName, string templateName);
        void OpenJob(string jobName);
        void CloseJob(string jobName);
        bool IsJobEmpty(string jobBatchesPath);
        void RemoveJobBatchesPath(string jobName, string jobsBatchesPath);
        string GetPossibleNewBatchName(string jobName, string batchName);
        Stream GetJobMetaData(JobMetaDataArgs args);
        void SaveJobMetaData(JobMetaDataArgs args, Stream stream);
        void CreateJobSnapshot(JobMetaDataArgs args, Stream stream);
        bool JobSnapshotExists(string jobName, string snapshot);
        bool ValidationScriptExists(string jobName, bool isTemplate, string scriptID);
        void DeleteValidationScript(string jobName, bool isTemplate, string scriptID);
        Stream GetJobZonalSample(string jobName, bool isTemplate, string fileName);
        void SaveJobZonalSample(string jobName, bool isTemplate, string fileName, Stream stream);
        void DeleteJobZonalSamples(string jobName, bool isTemplate);
    }
}
