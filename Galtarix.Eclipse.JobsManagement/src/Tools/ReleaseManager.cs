using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// Releases batches through their job's release script: at once on the calling thread
    /// (Export), or queued and released one after another on a background thread (ExportAsync).
    /// A batch is released only after JobsManager.IsBatchReadyToBeExported accepts it at the
    /// current licence level, which holds a demo licence to its limits. The batch's status is told
    /// changed when its release starts; how each release ended is reported through
    /// OnReleaseBatchStopped.
    /// </summary>
    public class ReleaseManager
    {
        private static readonly object s_InstanceLock = new object();
        private static ReleaseManager s_Instance;

        private readonly object m_Lock = new object();
        private readonly HashSet<string> m_Exporting = new HashSet<string>();
        private readonly List<ExportRequest> m_Queue = new List<ExportRequest>();
        private int m_RunningCount;
        private bool m_AutoExportStopped;
        private bool m_Exiting;
        private Thread m_Worker;

        private ReleaseManager()
        {
        }

        public static ReleaseManager GetInstance()
        {
            lock (s_InstanceLock)
            {
                if (s_Instance == null)
                {
                    s_Instance = new ReleaseManager();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// True while a batch is being released.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                lock (m_Lock)
                {
                    return m_RunningCount > 0;
                }
            }
        }

        public bool IsExporting()
        {
            lock (m_Lock)
            {
                return m_Exporting.Count > 0;
            }
        }

        public bool IsExporting(string jobName, string batchName)
        {
            lock (m_Lock)
            {
                return m_Exporting.Contains(Key(jobName, batchName));
            }
        }

        public bool IsExportingOrQueued()
        {
            lock (m_Lock)
            {
                return m_Exporting.Count > 0 || m_Queue.Count > 0;
            }
        }

        public bool IsExportingOrQueued(string jobName, string batchName)
        {
            string key = Key(jobName, batchName);
            lock (m_Lock)
            {
                return m_Exporting.Contains(key) || m_Queue.Any(r => Key(r.ExportItem) == key);
            }
        }

        /// <summary>
        /// Releases the batch now through the release script. Returns false,
        /// reporting nothing, when the batch is already being released or auto export has been
        /// stopped; otherwise reports how the release ended and returns true.
        /// </summary>
        public bool Export(ExportDataItem item, DiskBatch batch, IReleaseScript releaseScript, List<IExporter> exporters, IIndexField[] indexFields, Dictionary<string, string> settings)
        {
            lock (m_Lock)
            {
                if (item.ExportType == ExportType.AutoExport && m_AutoExportStopped)
                {
                    return false;
                }
            }
            return Release(item, batch, releaseScript, exporters, indexFields, settings,
                           batch.OfJob.CurrentReleaseScriptData, ToolkitManager.GetLicenseLevel(false));
        }

        /// <summary>
        /// Queues the batch for release on the background thread, with the release settings and
        /// licence level of now; the job is read from the item's job snapshot then.
        /// </summary>
        public void ExportAsync(ExportDataItem item, ReleaseScriptData releaseScriptData, string batchPath)
        {
            ExportRequest request = new ExportRequest(item, batchPath, ToolkitManager.GetLicenseLevel(false), new ExportLicenseData(), releaseScriptData);
            lock (m_Lock)
            {
                m_Queue.Add(request);
                m_Exiting = false;
                if (m_Worker == null)
                {
                    m_Worker = new Thread(ReleaseQueued) { IsBackground = true, Name = "ReleaseManager" };
                    m_Worker.Start();
                }
                Monitor.PulseAll(m_Lock);
            }
        }

        /// <summary>
        /// Takes the batches out of the queue; a batch already being released goes on.
        /// </summary>
        public void StopExportAsync(ExportDataCollection batches)
        {
            lock (m_Lock)
            {
                foreach (ExportDataItem item in batches.Items)
                {
                    string key = Key(item);
                    m_Queue.RemoveAll(r => Key(r.ExportItem) == key);
                }
            }
        }

        /// <summary>
        /// Reports how a batch's release ended: the batch's status is told changed; an error is
        /// logged and, unless the release was an automatic one with nobody to tell, shown to the
        /// user; a failure is logged. A released batch is then deleted and a new one made as the
        /// job's settings say.
        /// </summary>
        public void OnReleaseBatchStopped(ExportDataItem item, DiskBatch batch, ReleaseResult result, Exception ex)
        {
            JobsManager.GetInstance().OnBatchStatusChanged(new BatchStatusChangedEventArgs(batch));
            if (result == ReleaseResult.Success)
            {
                AfterRelease(item);
                return;
            }
            if (ex != null)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
            else
            {
                LogManager.GetInstance().Log(this, string.Format("The release of batch {0} of job {1} stopped: {2}.", item.BatchName, item.JobName, result), LogLevel2.Error);
            }
            if (result == ReleaseResult.Error && ex != null && item.ExportType != ExportType.AutoExport)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Automatic releases asked for from now on are refused.
        /// </summary>
        public void StopAutoExport()
        {
            lock (m_Lock)
            {
                m_AutoExportStopped = true;
            }
        }

        /// <summary>
        /// Drops the queue; the background thread ends once the batch it is releasing, if any, is
        /// done.
        /// </summary>
        public void Exit()
        {
            lock (m_Lock)
            {
                m_Queue.Clear();
                m_Exiting = true;
                Monitor.PulseAll(m_Lock);
            }
        }

        private bool Release(ExportDataItem item, DiskBatch batch, IReleaseScript releaseScript, List<IExporter> exporters, IIndexField[] indexFields,
                             Dictionary<string, string> settings, ReleaseScriptData releaseScriptData, EclipseLicenseLevel licenseLevel)
        {
            string key = Key(item);
            lock (m_Lock)
            {
                if (!m_Exporting.Add(key))
                {
                    return false;
                }
                m_RunningCount++;
            }

            ReleaseResult result;
            Exception error = null;
            try
            {
                JobsManager.GetInstance().OnBatchStatusChanged(new BatchStatusChangedEventArgs(batch));
                // The documents and pages are read, a batch loaded for its header having none.
                batch.OpenForExport(Storage.UserName);
                JobsManager.IsBatchReadyToBeExported(batch, batch.OfJob, licenseLevel);
                JobsManager.DeserializeScriptSettings(releaseScript, exporters, releaseScriptData);
                result = releaseScript.Release(batch, exporters, indexFields, settings);
            }
            catch (Exception ex)
            {
                result = ReleaseResult.Error;
                error = ex;
            }
            finally
            {
                lock (m_Lock)
                {
                    m_Exporting.Remove(key);
                    m_RunningCount--;
                }
            }

            OnReleaseBatchStopped(item, batch, result, error);
            return true;
        }

        /// <summary>
        /// The background thread: releases queued batches in order until Exit.
        /// </summary>
        private void ReleaseQueued()
        {
            while (true)
            {
                ExportRequest request;
                lock (m_Lock)
                {
                    while (m_Queue.Count == 0 && !m_Exiting)
                    {
                        Monitor.Wait(m_Lock);
                    }
                    if (m_Exiting)
                    {
                        m_Worker = null;
                        return;
                    }
                    request = m_Queue[0];
                    m_Queue.RemoveAt(0);
                }

                ExportDataItem item = request.ExportItem;
                DiskBatch batch = null;
                try
                {
                    DiskJob job = DiskJob.Load(item.JobName, false, item.JobProfileSnapShot, true);
                    batch = DiskBatch.Load(job, job.JobBatchesPath(), item.BatchName);
                    Release(item, batch, CreateReleaseScript(job), JobsManager.LoadExporterAssemblies(), job.IndexFields,
                            new Dictionary<string, string>(), request.ReleaseScriptData, request.LicenseLevel);
                }
                catch (Exception ex)
                {
                    LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                    if (batch != null)
                    {
                        OnReleaseBatchStopped(item, batch, ReleaseResult.Error, ex);
                    }
                }
            }
        }

        /// <summary>
        /// A fresh instance of the job's release script: the connector release for a connector,
        /// otherwise the installed script with the job's script id.
        /// </summary>
        private static IReleaseScript CreateReleaseScript(DiskJob job)
        {
            Guid scriptId = job.Profile.CurrentReleaseScriptId;
            if (JobsManager.IsReleaseScriptKCEC(scriptId))
            {
                return new KCECReleaseManager();
            }
            IReleaseScript script = JobsManager.LoadReleaseScriptsAssemblies().FirstOrDefault(s => s.Id.Equals(scriptId));
            if (script == null)
            {
                throw ExceptionFactory.CreateException(ReleaseExceptionEnum.ReleaseScriptCantBeFound);
            }
            return script;
        }

        /// <summary>
        /// Deletes the released batch when the item says so and, after a release the user waited
        /// for, makes a new batch in the current job when the item says so (the jobs manager
        /// makes it after a background release).
        /// </summary>
        private static void AfterRelease(ExportDataItem item)
        {
            JobsManager jobs = JobsManager.GetInstance();
            OnMainForm(() =>
            {
                if (item.DeleteBatchAfterExport)
                {
                    jobs.DeleteBatch(item.JobName, item.BatchName);
                }
                if (item.ExportType == ExportType.Normal && item.CreateNewBatchAfterExport &&
                    jobs.CurrentJob != null && jobs.CurrentJob.Name == item.JobName && jobs.CanCreateBatch(item.JobName))
                {
                    jobs.NewBatch(true);
                }
            });
        }

        private static void ShowError(string message)
        {
            OnMainForm(() => EclipseMessageBox.ShowError(message));
        }

        private static void OnMainForm(MethodInvoker method)
        {
            Form mainForm = EclipseToolsManager.GetInstance().MainForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(method);
            }
            else
            {
                method();
            }
        }

        private static string Key(ExportDataItem item)
        {
            return Key(item.JobName, item.BatchName);
        }

        private static string Key(string jobName, string batchName)
        {
            return jobName + "\\" + batchName;
        }
    }
}
