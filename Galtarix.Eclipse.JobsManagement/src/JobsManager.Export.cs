/*
 * Runs the export side of the jobs manager and the handling of documents in the current batch.
 * BeginExport runs Export through a delegate on a thread-pool thread, and Export hands each item
 * that is not already exporting or queued to ExportBatch. ExportBatch reloads the batch header and
 * profile, saves the header as ready for export, checks for invalid images through ConfirmExport,
 * and then either releases the batch synchronously through ReleaseManager or queues a background
 * export. AutoExport feeds ExportBatch with the next ready-for-export batch that the workflow
 * finds. The remaining members act on CurrentBatch and CurrentJob: they copy sticky index values
 * from the previous document, set the scanning document, manage the selection, separate documents
 * during scanning, and create documents whose undo actions go to _undoRedoManager.
 */
#define TRACE

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;

using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseStorage.Shared;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.JobsManagement.Properties;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
    public partial class JobsManager : IUndoableManager
    {
        /// <summary>
        /// Multi-checking before export batch
        /// </summary>
        /// <param name="theBatch">The specified batch waiting to be exported.</param>
        /// <param name="ofJob">The job that the batch belongs to.</param>
        public static void IsBatchReadyToBeExported(DiskBatch theBatch, DiskJob ofJob, EclipseLicenseLevel licenseLevel)
        {
            //Check if the batch is null.
            if (theBatch == null)
            {
                // The method returns nothing and reports failure only by throwing, so a normal
                // return means every check passed. A null batch is refused before any check reads
                // its counts.
                throw ExceptionFactory.CreateException(BatchExceptionEnum.BatchMustBeSpecified);
            }

            //Check document and page counts for demo license
            if (licenseLevel == EclipseLicenseLevel.Demo &&
                (theBatch.DocumentCount > JobsManager.MaximumDemoDocuments ||
				theBatch.PageCount > JobsManager.MaximumDemoPages))
            {
                // The demo limits use strict greater-than. A batch with exactly
                // MaximumDemoDocuments documents and MaximumDemoPages pages passes, while one more
                // of either throws, and both limits go into the exception parameters for the
                // message.
                throw ExceptionFactory.CreateException(BatchExceptionEnum.BatchExceedsDemoVersionLimits,
                    new Dictionary<BatchExceptionParamEnum, object>
                    {
                        { BatchExceptionParamEnum.DocumentLimit, JobsManager.MaximumDemoDocuments},
                        { BatchExceptionParamEnum.PageLimit, JobsManager.MaximumDemoPages },
                    });
            }

            // Only the page count is tested here, so a batch that has documents but no pages also
            // fails. This check runs after the demo check.
            if (theBatch.PageCount == 0)
            {
                throw ExceptionFactory.CreateException(BatchExceptionEnum.BatchHasZeroPages);
            }

            //Check whether invalid index fields exist.
            int invalidDocument;
            // GetFirstIndexingFailureForExport reports the first failure through two out values.
            // Document 0 together with Guid.Empty means no failure was found, so either value
            // being set is enough to stop the export.
            Guid invalidIndexFieldId;
            theBatch.GetFirstIndexingFailureForExport(true, out invalidDocument, out invalidIndexFieldId);
            if (invalidDocument != 0 || !invalidIndexFieldId.Equals(Guid.Empty))
            {
                throw ExceptionFactory.CreateException(BatchExceptionEnum.BatchHasInvalidIndexField);
            }
            // What the job's validation script refuses stops the export too.
            foreach (DiskDocument document in theBatch.Documents)
                document.ValidateIndexFields();

            //Check if the release script is still there.
            //if output type is KCEC, then check it in another way
            if (IsReleaseScriptKCEC(ofJob.Profile.CurrentReleaseScriptId))
            {
                //KCEC Section
                if (!KCECRegManager.Instance.IsAvailable(ofJob.Profile.CurrentReleaseScriptId))
                {
                    // For a KCEC release script, the KCEC registration manager is asked whether
                    // the script id is available, and no release script assemblies are loaded.
                    // Both branches throw the same not-found exception.
                    throw ExceptionFactory.CreateException(ReleaseExceptionEnum.ReleaseScriptCantBeFound);
                }
            }
            else
            {
                // Any other script must match by id one of the scripts returned by
                // LoadReleaseScriptsAssemblies. The loop stops at the first match, and finding no
                // match throws.
                IReleaseScript theReleaseScript = null;
                List<IReleaseScript> onlineReleaseScripts = LoadReleaseScriptsAssemblies();
                foreach (IReleaseScript script in onlineReleaseScripts)
                {
                    if (script.Id.Equals(ofJob.Profile.CurrentReleaseScriptId))
                    {
                        theReleaseScript = script;
                        break;
                    }
                }

                if (theReleaseScript == null)
                {
                    throw ExceptionFactory.CreateException(ReleaseExceptionEnum.ReleaseScriptCantBeFound);
                }
            }
        }

        /// <summary>
        /// Builds a read-only list of disk jobs, loading each job by name. A job that fails to load
        /// is logged as a warning and left out, so the result can be shorter than the name list or
        /// empty, and one broken job does not stop the others from loading.
        /// </summary>
        public static ReadOnlyCollection<DiskJob> GetJobsList()
        {
            List<DiskJob> jobs = new List<DiskJob>();

            foreach (string jobName in Storage.GetJob(StorageMode.Disk).GetJobNames(false))
            {
                try
                {
                    //we don't need to load all the index fields definitons and properties
                    jobs.Add(DiskJob.Load(jobName, false, null, true));
                }
                catch (Exception e)
                {
                    LogManager.GetInstance().Log(null, e, LogLevel2.Warning);
                }
            }

            return jobs.AsReadOnly();
        }

        /// <summary>
        /// Finds and exports at most one batch per call and returns its header. The result is null
        /// when no batch was found or when the search failed. The method returns at once when the
        /// app runs as the SDK or this machine's role is not export. Failures are logged, not
        /// thrown, and the header is still returned when the export itself failed.
        /// </summary>
        public BatchHeader AutoExport(bool inAllJobs)
        {
            BatchHeader batchheader = null;

            if ((Storage.AppMode == AppMode.EclipseSDK) || (AppSettingsManager.GetInstance().RoleType != RoleType.EclipseExport))
                return batchheader;

            //try to find a ready-for-export batch
            try
            {
                List<BatchHeaderState> states = new List<BatchHeaderState>();
                states.Add(BatchHeaderState.ReadyForExport);
                // With inAllJobs false and a current job, the search is limited to that job's
                // name; otherwise an empty name is passed. The batch is requested locked. The
                // license level falls back to Unlicensed when there is no license manager, so
                // GetLicenseLevel is only called when one exists.
                FindNextBatchOptions findOption = new FindNextBatchOptions
                {
                    JobName = !inAllJobs && CurrentJob != null ? CurrentJob.Name : string.Empty,
                    AllUsers = AppSettingsManager.GetInstance().AllUsers,
                    States = states,
                    Lock = true,
                    LicenseLevel = (ToolkitManager.TheLicenseManager != null) ?
                        ToolkitManager.GetLicenseLevel(false) : EclipseLicenseLevel.Unlicensed
                };

                batchheader = NextBatchWorkflow(findOption);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }

            //try to export it
            if (batchheader != null)
            {
                try
                {
                    ExportDataItem item = new ExportDataItem(batchheader.JobName, batchheader.BatchName);
                    DiskJob diskJob = GetJob(item.JobName, true);

                    // When the job is not held in memory, or it does not hold this batch, the job
                    // is loaded from disk. The batch header is then loaded from its path and added
                    // to the job, and _jobs is replaced by a list that holds only this job.
                    if ((diskJob == null) || !diskJob.BatchExists(batchheader.BatchName))
                    {
                        diskJob = DiskJob.Load(item.JobName, false, null, true);
                        string jobBatchesPath = Paths.JobBatchesPath(diskJob.Header.JobsBatchesPath, diskJob.Name);

                        string batchPath = Paths.GetBatchPath(jobBatchesPath, batchheader.BatchName);

                        DiskBatch theBatch = DiskBatch.LoadBatchHeader(diskJob, batchheader, batchPath);

                        diskJob.AddBatch(theBatch);
                        _jobs = new List<DiskJob> { diskJob };
                    }

                    // The export settings come from the job first. The type is then set to
                    // AutoExport, which makes ConfirmExport throw instead of showing a dialog.
                    item.UpdateItemWithJobExportSettings(diskJob);
                    item.ExportType = ExportType.AutoExport;
                    ExportBatch(diskJob, item);

                }
                catch (Exception ex)
                {
                    LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                }
            }

            return batchheader;
        }

        /// <summary>
        /// Both of these getters read CurrentDocument without a null check, so they require a
        /// current document.
        /// </summary>
        public string GetCurrentDocumentErrorMessage()
        {
            return CurrentDocument.DocumentInfo.ErrorMessage;
        }

        public Guid GetCurrentDocumentInvalidIndexFieldId()
        {
            return CurrentDocument.DocumentInfo.InvalidIndexFieldId;
        }

        /// <summary>
        /// Asks the user whether to continue. The message is formatted with the batch name as {0}
        /// and the job name as {1}. Cancel is the default button, and only OK returns true. An auto
        /// export has no one to ask, so it throws AutoExportWithInvalidImage naming the batch and
        /// the job instead of returning false.
        /// </summary>
        internal bool ConfirmExport(ExportDataItem item, string confirmMessage)
        {
            if (item.ExportType != ExportType.AutoExport)
            {
                if (DialogResult.OK != EclipseMessageBox.ShowMessage(string.Format(confirmMessage, item.BatchName, item.JobName),
                                                 MessageBoxButtons.OKCancel,
                                                 MessageBoxIcon.Question,
                                                 MessageBoxDefaultButton.Button2))
                {
                    return false;
                }
            }
            else
            {
                var ex = new Dictionary<ReleaseExceptionParamEnum, object>();
                ex.Add(ReleaseExceptionParamEnum.BatchName, item.BatchName);
                ex.Add(ReleaseExceptionParamEnum.JOB, item.JobName);

                throw ExceptionFactory.CreateException(ReleaseExceptionEnum.AutoExportWithInvalidImage, ex);
            }

            return true;
        }

        /// <summary>
        /// Exports one batch in the way the item's export type selects. Every exception is caught
        /// and logged here, so callers never see it thrown. When the batch was already loaded at
        /// that point, ReleaseManager is also told that the release stopped with Error and the
        /// exception.
        /// </summary>
        private void ExportBatch(DiskJob diskJob, ExportDataItem item)
        {
            DiskBatch batch = null;
            IBatchStorage batchStorage = Storage.GetBatch(StorageMode.Disk);

            KCECRegManager.Instance.RefreshConnectors();

            try
            {
                // Make sure we are using the latest batch
                batch = diskJob.GetBatch(item.BatchName);
                // The header is read again from the job's batches folder. The object returned by
                // GetBatch is replaced, so the steps below work from the stored header.
                batch = DiskBatch.LoadBatchHeader(diskJob, diskJob.JobBatchesPath(), item.BatchName);

                // Load in the batch profile since we need to have the field information
                using (Stream stream = batchStorage.GetBatchMetaData(diskJob.Name, batch.BatchPath, BatchMetaData.Profile))
                {
                    batch.Profile = BatchProfile.Load(stream);
                }

                // Set the header to indicate that we are exporting this batch
                batch.Header = batch.OpenForExport(Storage.UserName);
                // The header returned by OpenForExport is reset to ReadyForExport, NotStarted and
                // Empty. It is saved before the invalid-image check, so the stored header shows
                // the export attempt even when a later step fails or is declined.
                batch.Header.State = BatchHeaderState.ReadyForExport;
                batch.Header.ExportState = BatchExportState.NotStarted;
                batch.Header.Status = BatchStatus.Empty;
                GetInstance().SaveBatchHeader(batch.OfJob.Name, batch.Name, batch.Header, false);

                // Make sure the batch does not have invalid images
                if (batch.InvalidImageCount > 0 && !ConfirmExport(item, Galtarix.Eclipse.JobsManagement.Properties.Resources.Msg_ContainsInvalidImages))
                {
                    // This branch is reached only when the batch has invalid images and the user
                    // declined, which is reported as Failure with no exception. For an auto
                    // export, ConfirmExport throws instead, and the catch below reports Error.
                    ReleaseManager.GetInstance().OnReleaseBatchStopped(item, batch,
                                                                       ReleaseResult.Failure,
                                                                       null);
                }
                else
                {
                    // Every type except Background runs the release within this call. A background
                    // export goes to the else branch and only queues the batch.
                    if (item.ExportType != ExportType.Background)
                    {
                        //Call load twice here, because some methods call with the pre loaded documents and pages, some calls following don't load
                        //the docs and pages again.
                        batch = DiskBatch.Load(diskJob, diskJob.JobBatchesPath(), item.BatchName);

                        // KCEC jobs reuse the single m_KCECReleaseScript object. Other scripts are
                        // looked up for the job and then recreated from their type. A script type
                        // that has no public parameterless constructor makes
                        // Activator.CreateInstance throw, and that ends in the Error report of the
                        // catch.
                        IReleaseScript releaseScriptLocal = null;
                        if (IsReleaseScriptKCEC(diskJob.Profile.CurrentReleaseScriptId))
                        {
                            //KCEC Section
                            releaseScriptLocal = m_KCECReleaseScript;
                        }
                        else
                        {
                            //Block is called for all scripts except KCEC
                            releaseScriptLocal = GetReleaseScript(diskJob);
                            if (releaseScriptLocal == null)
                            {
                                throw ExceptionFactory.CreateException(ReleaseExceptionEnum.ReleaseScriptCantBeFound);
                            }

                            //Use a separate instance rather than the installed instance.
                            releaseScriptLocal = Activator.CreateInstance(releaseScriptLocal.GetType()) as IReleaseScript;
                        }

                        // Each registered exporter is also recreated from its type, so this export
                        // gets its own exporter objects in the same order as _exporters.
                        List<IExporter> exporters = new List<IExporter>();
                        foreach (IExporter exporter in _exporters)
                        {
                            exporters.Add(Activator.CreateInstance(exporter.GetType()) as IExporter);
                        }
                        //copy the fields so that the deleted fields will not cause any problem
                        IIndexField[] indexFieldsCopy = new IIndexField[batch.OfJob.IndexFields.Length];
                        // The copy is shallow: the array is new but holds the same field objects.
                        // Fields removed from the job's array therefore stay in this export, but
                        // changes made to a field object are still seen here.
                        batch.OfJob.IndexFields.CopyTo(indexFieldsCopy, 0);
						//release the batch
                        if (!ReleaseManager.GetInstance().Export(item,
                                                           batch,
                                                           releaseScriptLocal,
                                                           exporters,
                                                           indexFieldsCopy,
                                                           new Dictionary<string, string>()))
                        {
                            // Export returning false is reported as Failure with no exception. An
                            // exception thrown by Export is reported as Error by the catch
                            // instead.
                            ReleaseManager.GetInstance().OnReleaseBatchStopped(item, batch,
                                                                               ReleaseResult.Failure,
                                                                               null);
                        }
                    }
                    else
                    {
                        // A background export does not load documents and pages here. It only
                        // makes sure the job snapshot named by the item exists, then queues the
                        // batch by its path and tells its status changed.
                        if (!diskJob.JobSnapshotExists(item.JobProfileSnapShot))
                        {
                            diskJob.CreateJobSnapshot(item.JobProfileSnapShot);
                        }

                        // ExportAsync receives the job's current release script data and the batch
                        // path, not the loaded batch. The status-changed event fires right after
                        // the batch is queued, not after it is exported.
                        ReleaseManager.GetInstance().ExportAsync(item, diskJob.CurrentReleaseScriptData, batch.BatchPath);
                        OnBatchStatusChanged(new BatchStatusChangedEventArgs(batch));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);

                // When the failure happens before a batch is assigned, nothing is sent to
                // ReleaseManager and the error is only logged.
                if (batch != null)
                {
                    ReleaseManager.GetInstance().OnReleaseBatchStopped(item, batch, ReleaseResult.Error, ex);
                }
            }
        }

        public bool IsExporting(string jobName, string batchName)
        {
            return ReleaseManager.GetInstance().IsExporting(jobName, batchName);
        }

        public bool IsExporting()
        {
            return ReleaseManager.GetInstance().IsExporting();
        }

        public bool IsExportingOrQueued(string jobName, string batchName)
        {
            return ReleaseManager.GetInstance().IsExportingOrQueued(jobName, batchName);
        }

        /// <summary>
        /// Checks each job key with each of its batch names and returns true at the first one that
        /// is exporting or queued. An empty dictionary, or empty lists, give false.
        /// </summary>
        public bool IsExportingOrQueued(Dictionary<string, List<string>> batchNames)
        {
            foreach (KeyValuePair<string, List<string>> job in batchNames)
            {
                foreach (string batchName in job.Value)
                {
                    if (IsExportingOrQueued(job.Key, batchName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsExportingOrQueued()
        {
            return ReleaseManager.GetInstance().IsExportingOrQueued();
        }

        /// <summary>
        /// Runs Export on a thread-pool thread through the delegate's BeginInvoke and returns at
        /// once. The collection is passed both as the argument and as the async state, so
        /// EndExportCallBack can read it back after EndInvoke.
        /// </summary>
        public void BeginExport(ExportDataCollection exportData)
        {
            ExportDelegate exportDelegate = Export;
            AsyncCallback cb = EndExportCallBack;
            exportDelegate.BeginInvoke(exportData, cb, exportData);
        }

        /// <summary>
        /// Runs on the worker thread after Export finishes. When at least one item was started,
        /// each item that is a background export ending its session, with CreateNewBatchAfterExport
        /// set and a job that allows a new batch, gets a new batch created on the main form's
        /// thread.
        /// </summary>
        private void EndExportCallBack(IAsyncResult result)
        {
            AsyncResult myResult = (AsyncResult)result;
            ExportDelegate caller = (ExportDelegate)myResult.AsyncDelegate;

            ExportDataCollection exportData = (ExportDataCollection)myResult.AsyncState;

            if (caller.EndInvoke(result))
            {
                foreach (ExportDataItem item in exportData.Items)
                {
                    if (((item.ExportType == ExportType.Background) && (item.EndSession) && (item.CreateNewBatchAfterExport))
                        && CanCreateBatch(item.JobName))
                    {
                        // Both values are read on the worker thread before the delegate is
                        // marshalled. For the current job, NewBatch opens the new batch unless the
                        // viewers are in Verify mode. Any other job gets a batch named by its
                        // header's NextBatchName from exportData.Jobs.
                        bool bIsCurrentJob = CurrentJob != null && CurrentJob.Name == item.JobName;
                        bool requestOpenBatch = !(EclipseViewersManager.GetInstance().WorkingMode == EclipseWorkingMode.Verify);
                        MethodInvoker method = delegate
                                            {
                                                try
                                                {
                                                    if (bIsCurrentJob)
                                                    {
                                                        NewBatch(requestOpenBatch);
                                                    }
                                                    else
                                                    {
                                                        NewBatch(item.JobName, exportData.Jobs[item.JobName].Header.NextBatchName);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                                                }
                                            };
                        // Invoke runs the delegate on the main form's thread and waits for it to
                        // finish. Exceptions are logged inside the delegate, so none reach Invoke
                        // or this callback.
                        EclipseToolsManager.GetInstance().MainForm.GetMainForm().Invoke(method);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when at least one item was handed to ExportBatch, not when an export
        /// succeeded, because ExportBatch reports its own failures. Items whose batch is already
        /// exporting or queued are skipped. An exception is logged and ends the loop, leaving the
        /// remaining items unexported.
        /// </summary>
        private bool Export(ExportDataCollection exportData)
        {
            bool exportedOne = false;
            try
            {
                //try to export non-empty pages
                for (int i = 0; i < exportData.Items.Count; i++)
                {
                    ExportDataItem item = exportData.Items[i];
                    if (!IsExportingOrQueued(item.JobName, item.BatchName))
                    {
                        exportedOne = true;
                        ExportBatch(exportData.Jobs[item.JobName], item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
            return exportedOne;
        }

        public void StopExport(ExportDataCollection batches)
        {
            ReleaseManager.GetInstance().StopExportAsync(batches);
        }

        /// <summary>
        /// Handles an image update for a page that has no raw image. The page's output image is
        /// cloned into its master image, and the master's file name is replaced by the name that
        /// CreateOutputFromMaster returns for the current batch.
        /// </summary>
        private void EclipseScanManager_NoRawImageInTargetPage(object sender, ImageUpdatedEventArgs e)
        {
            try
            {
                if (IsCurrentJobOrBatchInvalid)
                    return;

                Page currentPage = e.Page;
                // Under the page's sync root from DiskPage.GetSyncRoot, the clone, the rename and
                // the flag restore happen as one step for other holders of that lock. IsSaved is
                // read before Filename is assigned and put back afterwards, so the flag ends as it
                // was on the clone.
                lock (DiskPage.GetSyncRoot(currentPage))
                {
                    currentPage.MasterImage = currentPage.OutputImage.Clone();
                    var saved = currentPage.MasterImage.IsSaved;
                    currentPage.MasterImage.Filename = Storage.GetImage(StorageMode.Disk)
                        .CreateOutputFromMaster(CurrentBatch.OfJob.Name, CurrentBatch.BatchPath,
                                                Path.GetFileName(currentPage.MasterImage.Filename));
                    currentPage.MasterImage.IsSaved = saved;
                }
            }
            catch
            {
                // If the job or batch became invalid while this ran, the failure is dropped.
                // Otherwise it is rethrown with throw, which keeps its stack trace.
                if (IsCurrentJobOrBatchInvalid)
                    return;

                throw;
            }
        }

        /// <summary>
        /// Checks that the current page's master image file exists and asks storage for it when it
        /// is missing. It then passes the current page to the scan settings and corrections
        /// managers when both exist.
        /// </summary>
        private void Vrs_ChecktoUpdateTargetPage()
        {
            DiskPage diskPage = CurrentPage;
            Page currentPage = null;
            if (diskPage != null)
            {
                currentPage = diskPage.Page;
            }

            if (currentPage != null && CurrentBatch != null && currentPage.MasterImage != null)
            {
                //Page gets the image from the V3 Vrs.LastOutputImage property. This value gets reset
                //on the PerformImageProcessing method of the Vrs. Need to make sure the MasterImage
                //for that page points to a valid image.
                if (!File.Exists(currentPage.MasterImage.Filename))
                {
                    // The fetch runs under the disk page's SyncRoot. The value that GetPageImage
                    // returns is not used.
                    lock (diskPage.SyncRoot)
                    {
                        Storage.GetImage(StorageMode.Disk)
                            .GetPageImage(CurrentBatch.Header.JobName, CurrentBatch.BatchPath,
                                                   Path.GetFileName(currentPage.MasterImage.Filename),
                                                   PageMetaData.MasterImage);
                    }
                }
            }
            // This runs even when the page checks above were skipped, so a missing page or batch
            // passes a null current page to both managers.
            if (EScanSettingsManager != null && ECorrectionsManager != null)
            {
                EScanSettingsManager.SetValue(ScanSettingsID.CurPage, currentPage);
                ECorrectionsManager.SetValue(CorrectionsSettingsID.CurPage, currentPage);
            }
        }

        public static void RunGC()
        {
        }

        /// <summary>
        /// Recomputes one sticky field for the current document. Nothing happens without a current
        /// document, when the id matches no field of the current job, or when the field is not
        /// sticky or sticky is disabled. Otherwise, with sendEvent true, the value-changed event
        /// fires even when the field already had a value and nothing was copied.
        /// </summary>
        public void CalculateCurrentStickyValue(Guid fieldId, bool sendEvent)
        {
            if (CurrentDocument == null)
            {
                return;
            }
            IndexField field = CurrentJob.GetIndexField(fieldId);
            if (field != null)
            {
                if (!field.Sticky)
                {
                    return;
                }
                if (!field.StickyEnabled)
                {
                    return;
                }
                CalculateStickyValue(CurrentDocument, field);
                if (sendEvent)
                {
                    OnIndexValueChanged(field.Id);
                }
            }
        }

        /// <summary>
        /// Expects the number to name a document in the current batch. Each field of the current
        /// job is passed on, and CalculateStickyValue skips the fields that are not sticky.
        /// </summary>
        private void CalculateStickyValues(int docNumber)
        {
            //get document with docNumber
            DiskDocument doc = CurrentBatch.GetDocument(docNumber);
            //calculate values for all sticky fields
            foreach (IndexField field in CurrentJob.IndexFields)
            {
                CalculateStickyValue(doc, field);
            }
        }

        /// <summary>
        /// Copies a sticky field's value from the previous document number into doc. This happens
        /// only when the field is sticky and enabled, doc has no value for it yet, and doc is not
        /// the batch's first document. For example, document 5 with an empty sticky field takes
        /// document 4's value, while document 5 after a gap with no document 4 is left unchanged.
        /// </summary>
        private void CalculateStickyValue(DiskDocument doc, IndexField field)
        {
            if (!field.Sticky)
            {
                return;
            }
            if (!field.StickyEnabled)
            {
                return;
            }
            IndexValueData value = doc.GetINDEXEDValueData(field.Id);
            if (!string.IsNullOrEmpty(value.Value))
            {
                return;
            }

            if (doc.Number > CurrentBatch.FirstDocumentNumber)
            {
                DiskDocument previousDoc = CurrentBatch.GetDocument(doc.Number - 1);
                if (previousDoc == null)
                {
                    return;
                }
                // A database field also takes the previous document's OdbcIndexValues before its
                // value is set.
                if (field.FieldType == IndexFieldInfo.Type.Database)
                {
                    doc.OdbcIndexValues = previousDoc.OdbcIndexValues;
                }
                // value.Value is known to be empty here, so the default alone picks the branch. A
                // field with no default takes the previous value directly. A field with a default
                // first runs CalculateDefaultValue and caches the previous document's bar codes
                // for the pages it names, and then takes the previous value the same way.
                if (string.IsNullOrEmpty(field.Default) && string.IsNullOrEmpty(value.Value))
                {
                    doc.SetAutoIndexValueData(field.Id, previousDoc.GetIndexValueData(field.Id).Value);
                }
                else
                {
                    List<int> dependentFields;
                    field.CalculateDefaultValue(doc, out dependentFields);
                    foreach (int pageNumber in dependentFields)
                    {
                        doc.SetCachedBarCode(new PositionOnPage(pageNumber, field.OnPage),
                                             previousDoc.GetBarCode(pageNumber, field.OnPage));
                    }
                    doc.SetAutoIndexValueData(field.Id, previousDoc.GetIndexValueData(field.Id).Value);
                }
            }
        }

        /// <summary>
        /// Both overloads give the text form of a document number. A null document gives an empty
        /// string.
        /// </summary>
        public static string DocumentNumber(int documentNumber)
        {
            return documentNumber.ToString();
        }

        public static string DocumentNumber(DiskDocument document)
        {
            if (document != null)
            {
                return DocumentNumber(document.Number);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Works out the extended index range of the entire current batch, this is any valid page in the document
        /// so the page images can be referenced while indexing.
        /// </summary>
        /// <returns>The inclusive number of pages in the range. A document can have fewer pages if it is on the edge of the range.</returns>
        public int GetBatchExtendedIndexRange()
        {
            // All three extended-index queries return -1 when no batch is current, and forward to
            // the batch otherwise.
            if (CurrentBatch == null)
            {
                return -1;
            }
            else
            {
                return CurrentBatch.GetExtendedIndexRange();
            }
        }

        /// <summary>
        /// Works out the extended index range of the current document, this is any valid page in the document
        /// so the page images can be referenced while indexing.
        /// </summary>
        /// <param name="documentNumber">The document Number whose extended index range is needed</param>
        /// <returns>The inclusive extended index range of the specified document. A document can have
        /// fewer pages if it is on the edge of the range.</returns>
        public int GetBatchExtendedIndexRange(int documentNumber)
        {
            if (CurrentBatch == null)
            {
                return -1;
            }
            else
            {
                return CurrentBatch.GetExtendedIndexRange(documentNumber);
            }
        }

        /// <summary>
        /// Works out the extended index of the page specified, this is any valid page in the document
        /// so the page images can be referenced while indexing.
        /// </summary>
        /// <param name="pageID">PageID for where the page needs to be.</param>
        /// <returns>The extended index of the specified page.</returns>
        public int GetBatchExtendedIndex(PageID pageID)
        {
            if (CurrentBatch == null)
            {
                return -1;
            }
            else
            {
                return CurrentBatch.GetExtendedIndex(pageID);
            }
        }

        /// <summary>
        /// Sets the Current page based on the extended index. This will also load or reload the document if the current
        /// page is outside of the batch extendedIndexRange.
        /// </summary>
        /// <param name="extendedIndex"></param>
        public void SetCurrentByExtendedIndex(int extendedIndex)
        {
            // Without a current batch the call is ignored. Otherwise the batch maps the extended
            // index to a page id, and SetCurrentPage moves there.
            if (CurrentBatch == null)
            {
                return;
            }

            SetCurrentPage(CurrentBatch.GetPageID(extendedIndex));
        }

        /// <summary>
        /// Sets the document that scanning goes to. With no batch open, a non-empty number is only
        /// validated and then stored on the current job's session. With a batch, the batch takes
        /// the number, ScanningDocument is read back, and the batch's current position moves to
        /// that document.
        /// </summary>
        public void SetScanningDocument(string documentNumberString)
        {
            if (CurrentBatch == null)
            {
                if (CurrentJob != null)
                {
                    if (string.IsNullOrEmpty(documentNumberString) == false)
                    {
                        DiskBatch.ValidateDocumentNumber(documentNumberString);
                    }
                    CurrentJob.Session.ScanningDocument = documentNumberString;
                }
                return;
            }

            int oldCurrentDocumentNumber = CurrentDocumentNumber;
            int oldCurrentPageNumber = CurrentPageNumber;
            string oldScanningDocument = ScanningDocument;

            CurrentBatch.SetScanningDocument(documentNumberString);

            string documentNumber = ScanningDocument;
            if (oldScanningDocument.Equals(documentNumber) == false)
            {
                OnScanningDocumentNumberChanged();
            }

            // The read-back value goes through int.Parse. An empty value passes 0 as the document
            // number, and the page is always 0.
            CurrentBatch.SetCurrent(string.IsNullOrEmpty(documentNumber) ? 0 : int.Parse(documentNumber), 0);
            // A document change raises only the document event, with the old and new documents.
            // The page event fires only when the document stayed the same but the page changed.
            if (oldCurrentDocumentNumber != CurrentDocumentNumber)
            {
                OnCurrentDocumentChanged(true, new CurrentDocumentChangedEventArgs(CurrentBatch.GetDocument(oldCurrentDocumentNumber), CurrentBatch.GetDocument(CurrentDocumentNumber)));
            }
            else if (oldCurrentPageNumber != CurrentPageNumber)
            {
                OnCurrentPageChanged();
            }
        }

        public void SetCurrentDocument(int documentNumber)
        {
            SetCurrent(documentNumber, 0);
        }

        /// <summary>
        /// Clears the whole document selection, selects only the given document and makes it
        /// current. Listeners see the unselect event before the select event.
        /// </summary>
        public void MoveToDocument(int documentNumber)
        {
            UnselectDocuments(SelectedDocuments());
            SelectDocuments(new List<int>(new int[] { documentNumber }));
            SetCurrentDocument(documentNumber);
        }

        /// <summary>
        /// Decides whether a newly scanned sheet starts a new document and returns through
        /// removeSheet whether the sheet should be dropped. A sheet with no pages is always marked
        /// for removal. A sheet carrying the configured patch code is marked too, but only when
        /// separation is on, the mode is patch code, and deleting such sheets is set.
        /// </summary>
        private void PerformDocumentSeparation(Sheet newSheet, bool barcodeSeparatorFound, int pageNumber, out bool removeSheet)
        {
            // A patch code never counts when the type is Off. Otherwise a match on either the
            // front or the back is enough.
            bool PatchCodeFound = ((EScanSettingsManager.PatchCodeType.Value != PatchCodeType.Off) &&
                                   ((newSheet.Front != null) && (newSheet.Front.VrsResults.PatchCode == EScanSettingsManager.PatchCodeType.Value) ||
                                   ((newSheet.Back != null) && (newSheet.Back.VrsResults.PatchCode == EScanSettingsManager.PatchCodeType.Value))));
            removeSheet = (newSheet.Pages.Length == 0) ||
                           ((PatchCodeFound &&
                            (EScanSettingsManager.DocumentSeparationEnable.Value) &&
                            (EScanSettingsManager.DocumentSeparationMode.Value == DocumentSeparationMode.PatchCode) &&
                            (EScanSettingsManager.DeleteSheetWithPatchCode.Value)));

            bool startNewDocument = false;
            if (EScanSettingsManager.DocumentSeparationEnable.Value)
            {
                switch (EScanSettingsManager.DocumentSeparationMode.Value)
                {
                    // In sheet-count mode, a kept sheet starts a new document once
                    // SheetCount(pageNumber) reaches the configured count. With a count of 3, it
                    // separates at 3 or more, and a count of 0 turns this rule off.
                    case DocumentSeparationMode.NumbersOfSheets:
                        //in this mode not to start a new document if the pass is continuously something wrong.
                        startNewDocument = !removeSheet && (EScanSettingsManager.DocumentSeparationSheetCount.Value > 0) &&
                                (CurrentDocument.SheetCount(pageNumber) >= EScanSettingsManager.DocumentSeparationSheetCount.Value);
                        break;
                    // This mode separates on an empty sheet, which is also marked for removal
                    // above.
                    case DocumentSeparationMode.NoMoreImage:
                        startNewDocument = (newSheet.Pages.Length == 0);
                        break;
                    case DocumentSeparationMode.BarCodeSeparator:
                        startNewDocument = barcodeSeparatorFound;
                        break;
                    case DocumentSeparationMode.PatchCode:
                        startNewDocument = PatchCodeFound;
                        break;
                }
            }

            // For folder scans, when no other rule separated and NewSheetPerFile is set, a
            // non-empty sheet starts a new document if its first page is page 1 of its file, no
            // path is stored yet, or its file differs from the stored one. An empty sheet never
            // separates here.
            if (EScanSettingsManager.CurrentScannerName == "FolderScan") //If Folder Scan say so.
            {
                String currentInputFilePath = String.Empty;
                if (newSheet.Pages.Length > 0) 
                {
                    currentInputFilePath = newSheet.Pages[0].InputFilePath;
                }

                if (!startNewDocument && EclipseScanManager.GetInstance().ScanManager.FolderScan.NewSheetPerFile)
                {
                    //If page is first in file OR If don't have file location stored OR file location in this page is different to last time round.
                    if ((newSheet.Pages.Length > 0 && newSheet.Pages[0].InputFilePageNumber == 1) || (String.IsNullOrEmpty(m_FolderScanInputFilePath) || m_FolderScanInputFilePath != currentInputFilePath))
                    {
                        if (newSheet.Pages.Length > 0 ) //If have answer - Separate.
                        {
                            startNewDocument = true;
                        }
                    }
                }

                // The stored path is updated for every non-empty folder sheet, whether or not the
                // per-file rule is on.
                if (newSheet.Pages.Length > 0)
                {
                    m_FolderScanInputFilePath = currentInputFilePath;
                }

            }


            if (startNewDocument)
            {
                NewDocumentSeparator(pageNumber);
            }
        }

        /// <summary>
        /// A pageNumber of 0 or less does nothing. Otherwise the batch must accept one more
        /// document, which is checked before anything changes. With a 5-page current document, page
        /// 5 inserts an empty document after it, and page 3 splits pages 4 and 5 into a new one.
        /// The undo action goes to _scannedItems, and _insertScanPosition is reset to 1.
        /// </summary>
        private void NewDocumentSeparator(int pageNumber)
        {
			if (pageNumber > 0)
			{
				CurrentBatch.ValidateDocumentCount(CurrentBatch.DocumentCount + 1);
				if (pageNumber == CurrentDocument.PageCount)
				{	// if the page is the last one; create the new document.
					CreateDocumentAction undoAction;
					InsertDocumentAfter(CurrentDocument.Number, false, out undoAction);
					_scannedItems.Add(undoAction);
				}
				else
				{	// split the document				
					SplitDocumentAction undoAction;
					SplitDocument(CurrentDocument.Number, pageNumber + 1, out undoAction);
					_scannedItems.Add(undoAction);
				}
				_insertScanPosition = 1;
			}
        }

        /// <summary>
        /// Without a current batch nothing happens. Otherwise any selected pages are unselected
        /// first and the documents are then selected. The events fire only for a non-empty list.
        /// </summary>
        public void SelectDocuments(List<int> documentNumbers)
        {
			if (CurrentBatch != null)
			{
				UnselectPages(CurrentBatch.SelectedPages());
				CurrentBatch.SelectDocuments(documentNumbers, true);
				if (documentNumbers.Count > 0)
				{
					OnDocumentsSelected(new DocumentsSelectedEventArgs(documentNumbers));
					OnBatchSelectedDocumentCountChanged();
				}
			}
        }

        /// <summary>
        /// Extends whichever kind of selection is in use. It selects all documents when any
        /// document is selected, and otherwise all pages, which includes the case where nothing is
        /// selected.
        /// </summary>
        public void SelectAll()
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return;
            }

            if (batch.SelectedDocumentCount > 0)
            {
                SelectDocuments(batch.AllDocuments());
            }
            else
            {
                SelectPages(batch.AllPages());
            }
        }

        public void UnselectDocuments(List<int> documentNumbers)
        {
			if (CurrentBatch != null)
			{
				CurrentBatch.SelectDocuments(documentNumbers, false);
				if (documentNumbers.Count > 0)
				{
					OnDocumentsUnselected(new DocumentsUnselectedEventArgs(documentNumbers));
					OnBatchSelectedDocumentCountChanged();
				}
			}
        }

        /// <summary>
        /// Returns a new empty list rather than null when no batch is open.
        /// </summary>
        public List<int> SelectedDocuments()
        {
            if (CurrentBatch != null)
            {
                return CurrentBatch.SelectedDocuments();
            }
            else
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// Creates a document at the number in ScanningDocument, or after the last document when
        /// that number is empty. With no batch, or when the current batch is exporting or queued, a
        /// new batch is started first and an empty number becomes 1. A number that is already taken
        /// moves to the next free one.
        /// </summary>
        public void NewDocument()
        {
            string documentNumberString = ScanningDocument;

            int documentNumber = 0;
            if (string.Empty != documentNumberString)
            {
                // A non-empty number is validated before any batch is created, so a bad number
                // throws without starting a batch.
                DiskBatch.ValidateDocumentNumber(documentNumberString);
                documentNumber = Convert.ToInt32(documentNumberString);
            }

            if ((CurrentBatch == null) || ((CurrentBatch != null) && (IsExportingOrQueued(_currentJob.Name, CurrentBatch.Name))))
            {
                if (documentNumber == 0)
                {
                    documentNumber = 1;
                }
                NewBatch(true);
            }

            // When NewBatch leaves no current batch, no document is created.
            if (CurrentBatch == null)
            {
                return;
            }

            if (documentNumber <= 0)
            {
                documentNumber = CurrentBatch.LastDocumentNumber + 1;
            }
            else if (CurrentBatch.DocumentExists(documentNumber))
            {
                documentNumber = CurrentBatch.GetNextDocumentNumberAvailable(documentNumber);
            }

            DiskBatch.ValidateDocumentNumber(documentNumber);
			// The count limit is only checked for a non-empty batch, so the first document is
			// never refused by it.
			if (CurrentBatch.DocumentCount != 0)
            {
                CurrentBatch.ValidateDocumentCount(CurrentBatch.DocumentCount + 1);
            }

            NewDocument(documentNumber);
        }
        /// <summary>
        /// Records the creation on the undo stack. The out action stays null in that mode and is
        /// discarded.
        /// </summary>
        private DiskDocument NewDocument(int documentNumber)
        {
            CreateDocumentAction createAction;
            return NewDocument(documentNumber, true, out createAction);
        }

        /// <summary>
        /// Adds the document to the current batch, raises the created and count events, fills its
        /// sticky values, and makes it the only selected and current document. With addToUndoList
        /// true, a pending cut is cancelled and a CreateDocumentAction is pushed to
        /// _undoRedoManager. With false, the action is built without a batch state and returned
        /// through undoAction for the caller to keep.
        /// </summary>
        private DiskDocument NewDocument(int documentNumber, bool addToUndoList, out CreateDocumentAction undoAction)
        {
            undoAction = null;

            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return null;
            }

            // The batch state is captured before batch.NewDocument changes the batch, so it holds
            // the state from before the document was added.
            BatchState batchState = addToUndoList ? new BatchState(batch) : null;

            if (addToUndoList)
            {
                //cancel cut the only time we add a document to the current batch
                CancelCut();
            }

            //add the document and calculate the sticky values
            DiskDocument newDocument = batch.NewDocument(documentNumber);

            // documentsAdded is keyed by the document's position in Documents, while the selection
            // list holds its number.
            int newDocumentPosition = batch.Documents.IndexOf(newDocument);

            SortedList<int, DiskDocument> documentsAdded = new SortedList<int, DiskDocument>();
            documentsAdded.Add(newDocumentPosition, newDocument);
            List<int> selectedDocumentNumber = new List<int>();
            selectedDocumentNumber.Add(documentNumber);

            List<int> newDocumentsNumber = new List<int>();
            newDocumentsNumber.Add(newDocument.Number);
            OnDocumentsCreated(new DocumentsCreatedEventArgs(newDocumentsNumber, new SortedList<int, int>()));
            OnBatchDocumentCountChanged();

            // Sticky values are computed before MoveToDocument, so the document already carries
            // them when it becomes selected and current.
            CalculateStickyValues(documentNumber);

            MoveToDocument(documentNumber);

            if (addToUndoList)
            {
                CreateDocumentAction createAction = new CreateDocumentAction(batchState, documentsAdded, selectedDocumentNumber, _viewersManager.GetCurrentViewerState());
                _undoRedoManager.Add(this, createAction);
            }
            else
            {
                undoAction = new CreateDocumentAction(null, documentsAdded, selectedDocumentNumber, _viewersManager.GetCurrentViewerState());
            }

            return newDocument;
        }

        /// <summary>
        /// Inserts before the current document and records the undo action. With no current
        /// document it falls back to NewDocument(), which can start a new batch.
        /// </summary>
        public void InsertDocumentBefore()
        {
            if (CurrentDocument != null)
            {
                InsertDocumentBefore(CurrentDocument.Number, true);
            }
            else
            {
                NewDocument();
            }
        }
    }
}
