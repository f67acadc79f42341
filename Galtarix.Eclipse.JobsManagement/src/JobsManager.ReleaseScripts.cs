/*
 * Connects JobsManager to scanner, corrections, scan-settings and remote-storage events, keeps the
 * local job and batch lists in step with server batch callbacks, and manages which release script
 * or KCEC connector a job uses. Initialize must run before any handler or release-script method,
 * because it fills the singleton references and the _releaseScripts and _exporters lists those
 * methods read; InitForExportService fills only the two lists. Exit stops the worker processes and
 * thread, then detaches handlers. After a lost connection, the job and batch are reopened; when
 * that fails in a known way they are flagged invalid and closed on the UI thread. Release script
 * settings travel as UTF-8 text in ReleaseScriptData around each Setup call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage.Remote;
using System.ServiceModel;
using Galtarix.Eclipse.Base;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using EJRes = Galtarix.Eclipse.JobsManagement.Properties.Resources;
using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.JobsManagement
{
    public partial class JobsManager : IUndoableManager
    {
        public void Initialize()
        {
            // The singleton references are cached in fields here, so the handlers and Exit depend
            // on Initialize having run first.
            _viewersManager = EclipseViewersManager.GetInstance();
            _clipboardManager = ClipboardManager.GetInstance();
            _eclipseScanManager = EclipseScanManager.GetInstance();
            _undoRedoManager = UndoRedoManager.GetInstance();
            _waitingDialogManager = WaitingDialogManager.GetInstance();
            _eclipseToolsManager = EclipseToolsManager.GetInstance();

            // Hands the main form to the KCEC setup manager before any connector setup can run.
            KCECRelease.KCECSetupManager.MainForm = EclipseToolsManager.GetInstance().MainForm.GetMainForm();

            // The server batch callbacks are subscribed only in Capture mode; Exit checks the same
            // mode before detaching them.
            if (Storage.AppMode == AppMode.Capture)
            {
                Storage.Connection.BatchCreated += new EventHandler<BatchCallBackArgs>(Connection_BatchCreated);
                Storage.Connection.BatchDeleted += new EventHandler<BatchCallBackArgs>(Connection_BatchDeleted);
                Storage.Connection.BatchRenamed += new EventHandler<BatchRenamedCallBackArgs>(Connection_BatchRenamed);
                Storage.Connection.BatchUpdated += new EventHandler<BatchCallBackArgs>(Connection_BatchUpdated);
                Storage.Connection.ConnectionRecovered += new EventHandler<Eclipse.EclipseStorage.Remote.ConnectionRecoveredArgs>(Connection_ConnectionRecovered);
                Storage.Connection.ConnectionIncompatible += new EventHandler<Eclipse.EclipseStorage.Remote.ConnectionIncompatibleArgs>(Connection_ConnectionIncompatible);
            }

            _eclipseScanManager.NewSheetAvailable += new EventHandler<NewSheetAvailableEventArgs>(EclipseScanManager_NewSheetAvailable);
            _eclipseScanManager.NewMultifeedSheetAvailable += new EventHandler<NewSheetAvailableEventArgs>(EclipseScanManager_NewMultifeedSheetAvailable);
            _eclipseScanManager.NewRescannedSheetAvailable += new EventHandler<NewRescannedSheetAvailableEventArgs>(EclipseScanManager_NewRescannedSheetAvailable);
            _eclipseScanManager.NewInsertSheetAvailable += new EventHandler<NewSheetAvailableEventArgs>(EclipseScanManager_NewInsertSheetAvailable);
            _eclipseScanManager.NextRescan += new EventHandler<NextRescanEventArgs>(EclipseScanManager_NextRescan);
            _eclipseScanManager.ScanStatusChanged += new EventHandler<ScanStatusChangedEventArgs>(EclipseScanManager_ScanStatusChanged);

            _eclipseScanManager.CorrectionsManagerImageUpdated += new EventHandler<ImageUpdatedEventArgs>(EclipseScanManager_CorrectionsManagerImageUpdated);
            _eclipseScanManager.PreviewImageUpdated += new EventHandler<ImageUpdatedEventArgs>(EclipseScanManager_PreviewImageUpdated);
            _eclipseScanManager.NoRawImageInTargetPage += new EventHandler<ImageUpdatedEventArgs>(EclipseScanManager_NoRawImageInTargetPage);
            ECorrectionsManager.BeforeUndoing += new EventHandler<UndoingEventArgs>(ECorrectionsManager_BeforeUndoing);
            ECorrectionsManager.BeforeRedoing += new EventHandler<RedoingEventArgs>(ECorrectionsManager_BeforeRedoing);
            ECorrectionsManager.ValueChanged += new EventHandler<ValueChangedArgs>(ECorrectionsManager_ValueChanged);
      
            EScanSettingsManager.IsNotMatchChanged += new EventHandler(EScanSettingsManager_IsNotMatchChanged);
            EScanSettingsManager.ControllerChanged += new EventHandler<Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs>(EScanSettingsManager_ControllerChanged);
            // The manager listens to its own event, so any change to index field settings
            // refreshes the barcode scan setting.
            this.CurrentIndexFieldSettingsChanged += new EventHandler<IndexFieldSettingChangedEventArgs>(JobsManager_CurrentIndexFieldSettingsChanged);

            //export
            _exporters = LoadExporterAssemblies(true);
            // Both lists are loaded with error display turned on, unlike InitForExportService,
            // which uses the overloads that pass false.
            _releaseScripts = LoadReleaseScriptsAssemblies(true);
            InitOCREngineAndClassifier();

            // The background thread and one remote export process and one PDF compression process
            // are started last, after every handler and both script lists are in place.
            StartThread();
            RemoteExportManager.GetInstance().StartProcesses(1);
            RemotePDFCompressionProcessManager.GetInstance().StartProcesses(1);
        }

        /// <summary>
        /// Used when no UI is running: it loads only the release scripts and exporters, with load
        /// errors hidden, and subscribes to no events and starts no threads.
        /// </summary>
        public void InitForExportService()
        {
            _releaseScripts = LoadReleaseScriptsAssemblies();
            _exporters = LoadExporterAssemblies();
        }

        private void JobsManager_CurrentIndexFieldSettingsChanged(object sender, IndexFieldSettingChangedEventArgs e)
        {
            // With no job open nothing changes; otherwise BarcodeIndex is set to whether the
            // current job has barcode fields.
            if (CurrentJob != null)
                EScanSettingsManager.SetValue(ScanSettingsID.BarcodeIndex, CurrentJob.ContainsBarcodes());
        }

        public void Exit()
        {
            // The remote processes and the thread are stopped before state is cleared and handlers
            // are removed.
            RemoteExportManager.GetInstance().StopProcesses();
            RemotePDFCompressionProcessManager.GetInstance().StopProcesses();
            StopThread();

            _opened = false;

            ImageUtility.Close();
            _jobsManager = null;

            // Removing with a new delegate instance works because C# delegates compare equal when
            // target and method match.
            _eclipseScanManager.NewSheetAvailable -= new EventHandler<NewSheetAvailableEventArgs>(EclipseScanManager_NewSheetAvailable);
            _eclipseScanManager.NewMultifeedSheetAvailable -= new EventHandler<NewSheetAvailableEventArgs>(EclipseScanManager_NewMultifeedSheetAvailable);
            _eclipseScanManager.NewRescannedSheetAvailable -= new EventHandler<NewRescannedSheetAvailableEventArgs>(EclipseScanManager_NewRescannedSheetAvailable);
            _eclipseScanManager.NewInsertSheetAvailable -= new EventHandler<NewSheetAvailableEventArgs>(EclipseScanManager_NewInsertSheetAvailable);
            _eclipseScanManager.NextRescan -= new EventHandler<NextRescanEventArgs>(EclipseScanManager_NextRescan);
            _eclipseScanManager.ScanStatusChanged -= new EventHandler<ScanStatusChangedEventArgs>(EclipseScanManager_ScanStatusChanged);
            ECorrectionsManager.BeforeUndoing -= new EventHandler<UndoingEventArgs>(ECorrectionsManager_BeforeUndoing);
            ECorrectionsManager.BeforeRedoing -= new EventHandler<RedoingEventArgs>(ECorrectionsManager_BeforeRedoing);
            ECorrectionsManager.ValueChanged -= new EventHandler<ValueChangedArgs>(ECorrectionsManager_ValueChanged);
            EScanSettingsManager.IsNotMatchChanged -= new EventHandler(EScanSettingsManager_IsNotMatchChanged);
            EScanSettingsManager.ControllerChanged -= new EventHandler<Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs>(EScanSettingsManager_ControllerChanged);

            // The extra null check on Connection guards the case where the storage connection is
            // already gone at shutdown.
            if (Storage.AppMode == AppMode.Capture && Storage.Connection != null)
            {
                Storage.Connection.BatchCreated -= new EventHandler<BatchCallBackArgs>(Connection_BatchCreated);
                Storage.Connection.BatchDeleted -= new EventHandler<BatchCallBackArgs>(Connection_BatchDeleted);
                Storage.Connection.BatchRenamed -= new EventHandler<BatchRenamedCallBackArgs>(Connection_BatchRenamed);
                Storage.Connection.BatchUpdated -= new EventHandler<BatchCallBackArgs>(Connection_BatchUpdated);
                Storage.Connection.ConnectionRecovered -= new EventHandler<Eclipse.EclipseStorage.Remote.ConnectionRecoveredArgs>(Connection_ConnectionRecovered);
                Storage.Connection.ConnectionIncompatible -= new EventHandler<Eclipse.EclipseStorage.Remote.ConnectionIncompatibleArgs>(Connection_ConnectionIncompatible);
            }
            // The workflow client is terminated last, after all handlers are detached.
            BatchWorkflowClient.TerminateWorkflowClient();
        }

        private void Connection_BatchUpdated(object sender, BatchCallBackArgs e)
        {
            // A callback for a job or batch that is not in the local lists is ignored. Otherwise
            // the server header replaces the local one and BatchStatusChanged is raised.
            var job = GetJob(e.Batch.JobName, false);
            if (job != null)
            {
                var batch = job.GetBatch(e.Batch.BatchName);
                if (batch != null)
                {
                    batch.Header = e.Batch;
                    OnBatchStatusChanged(new BatchStatusChangedEventArgs(batch));
                }
            }
        }

        private void Connection_BatchRenamed(object sender, BatchRenamedCallBackArgs e)
        {
            // Drops the old name if present, then adds a DiskBatch under the new name unless one
            // already exists; in that case its header is left as it was. BatchRenamed is raised
            // whenever the job is known, even if neither list changed.
            var job = GetJob(e.Batch.JobName, false);
            if (job != null)
            {
                if (job.BatchExists(e.OldBatch.BatchName))
                    job.RemoveBatch(e.OldBatch.BatchName);
                if (!job.BatchExists(e.Batch.BatchName))
                {
                    DiskBatch newBatch = new DiskBatch();
                    newBatch.Name = e.Batch.BatchName;
                    newBatch.Header = e.Batch;
                    job.AddBatch(newBatch);
                }
                OnBatchRenamed(new BatchRenamedEventArgs(e.OldBatch, e.Batch));
            }
        }

        private void Connection_BatchDeleted(object sender, BatchCallBackArgs e)
        {
            // BatchDeleted is raised for any known job, whether or not the batch was still in its
            // list.
            var job = GetJob(e.Batch.JobName, false);
            if (job != null)
            {
                if (job.BatchExists(e.Batch.BatchName))
                    job.RemoveBatch(e.Batch.BatchName);
                OnBatchDeleted(new BatchDeletedEventArgs(e.Batch.JobName, e.Batch.BatchName));
            }
        }

        private void Connection_BatchCreated(object sender, BatchCallBackArgs e)
        {
            DiskJob job = null;
            // The lock makes the lookup and add one step, so two creation callbacks for the same
            // unknown job cannot both load and add it; the batch work after the lock runs outside
            // it.
            lock (m_JobsListLock)
            {
                job = GetJob(e.Batch.JobName, false);
                if (job == null)
                {
                    job = DiskJob.Load(e.Batch.JobName, false, null, true);
                    _jobs.Add(job);
                    OnJobsListChanged(new JobsListChangedEventArgs(GetAllJobHeaders(_jobs)));
                }
            }

            // An existing batch is reused rather than duplicated, and in both cases its header is
            // overwritten with the server copy.
            DiskBatch diskBatch = null;
            if (!job.BatchExists(e.Batch.BatchName))
            {
                diskBatch = new DiskBatch();
                diskBatch.Name = e.Batch.BatchName;
                job.AddBatch(diskBatch);
            }
            else
            {
                diskBatch = job.GetBatch(e.Batch.BatchName);
            }
            diskBatch.Header = e.Batch;

            this.OnBatchCreated(new BatchCreatedEventArgs(diskBatch));
        }

        private void Connection_ConnectionRecovered(object sender, Eclipse.EclipseStorage.Remote.ConnectionRecoveredArgs e)
        {
            if (CurrentJob != null)
            {
                try
                {
                    // The job is reopened with the new connection ID; the header returned by that
                    // call is not used.
                    e.JobClient.OpenJob(e.ConnectionID, CurrentJob.Name); // attempt reopen
                    if (CurrentBatch != null)
                    {
                        // ignore the batch header obtained by reopening the job
                        Stream batchHeaderXml;
                        e.BatchClient.GetBatchMetaData(CurrentBatch.BatchPath, e.ConnectionID, CurrentBatch.Header.JobName, 0, out batchHeaderXml);
                        BatchHeader batchMetadata = BatchHeader.Load(CurrentBatch.Header.JobName, CurrentBatch.Name, batchHeaderXml);
                        // A different workstation or owner means the server batch is no longer
                        // this session's, so the batch is flagged invalid; the early return still
                        // passes through finally, which starts the forced close.
                        if (batchMetadata.Workstation != CurrentBatch.Header.Workstation || batchMetadata.Owner != CurrentBatch.Header.Owner)
                        {
                            IsCurrentBatchInvalid = true;
                            return;
                        }
                        else
                        {
                            // Restore runs before Open so the batch is repaired on the server
                            // before this connection opens it again.
                            e.BatchClient.Restore(e.ConnectionID, CurrentBatch.Header.JobName, CurrentBatch.BatchPath); // attempt restore of corrupted data
                            e.BatchClient.Open(e.ConnectionID, CurrentBatch.Header.JobName, CurrentBatch.BatchPath);    // attempt reopen
                        }
                    }
                }
                catch (FaultException fe) // server failed to do our bidding
                {
                    EclipseCommonException ece = ExceptionFactory.CreateException(fe);
                    if (ece != null)
                    {
                        // Known error codes only set a flag: a missing job marks the job invalid,
                        // while a bad batch definition or a locked batch file marks only the batch
                        // invalid. Any other fault is rethrown with throw, which keeps the
                        // original stack.
                        if (ece.ErrorCode == (int)StorageException.JobDoesNotExist)
                        {
                            IsCurrentJobInvalid = true;
                        }
                        else if (ece.ErrorCode == (int)StorageException.InvalidBatchDef) // can only happen if recovered batch connection
                        {
                            IsCurrentBatchInvalid = true;
                        }
                        else if (ece.ErrorCode == (int)BatchDefinitionErrors.BatchFileLocked) // happens when server is recovering batch from backup 
                        {
                            IsCurrentBatchInvalid = true;
                        }
                        else // don't know what happened, rethrow and brace for error window to pop up
                            throw;
                    }
                    else  // we really have no idea what happened, rethow and pray
                        throw;
                }
                finally
                {
                    // finally runs after success, the early return and a rethrow alike, so cleanup
                    // starts whenever a flag was set on any path.
                    if (IsCurrentJobOrBatchInvalid) // something went wrong somewhere, lets try clean-up
                        ForceCloseInvalidJobOrBatch();
                }
            }
        }

        private void Connection_ConnectionIncompatible(object sender, Eclipse.EclipseStorage.Remote.ConnectionIncompatibleArgs e)
        {
            // An incompatible server is fatal: the message is shown, then the application is
            // terminated.
            EclipseMessageBox.ShowError(e.ErrorMessage);
            EclipseToolsManager.GetInstance().TerminateApplication();
        }

        private void ForceCloseInvalidJobOrBatch()
        {
            // CancelledTarget is set at once on the calling thread, before the queued UI work
            // runs. A job target holds only the job name; a batch target adds the batch path.
            if (IsCurrentJobInvalid)
                ActionExecutor.CancelledTarget = new ActionTarget(CurrentJob.Name);
            else if (IsCurrentBatchInvalid)
                ActionExecutor.CancelledTarget = new ActionTarget(CurrentJob.Name, CurrentBatch.BatchPath);

            // The close runs through BeginInvoke on the main form, so it is queued to the UI
            // thread and this method returns without waiting.
            MethodInvoker mi = new MethodInvoker(delegate()
            {
                if (IsCurrentJobInvalid)
                {

                    EclipseMessageBox.ShowError(string.Format(EJRes.Err_ForceCloseInvalidJob, CurrentJob.Name));
                    WaitBeforeForceClose();
                    CloseJob();
                }
                else if (IsCurrentBatchInvalid)
                {
                    EclipseMessageBox.ShowError(string.Format(EJRes.Err_ForceCloseInvalidBatch, CurrentBatch.Name));
                    WaitBeforeForceClose();
                    CloseBatch(true, false, false, false); // close the invalid batch, because job is perfectly valid
                }
                // Both flags and CancelledTarget are reset after whichever branch ran, so a later
                // recovery starts clean.
                IsCurrentJobInvalid = false;
                IsCurrentBatchInvalid = false;
                ActionExecutor.CancelledTarget = null;
                // The refresh sends a jobs-list-changed notification, so views reflect the closed
                // job or batch.
                RefreshJobsList(); // send jobs list changed
            });

            EclipseToolsManager.GetInstance().MainForm.GetMainForm().BeginInvoke(mi);
        }

        /// <summary>
        /// Stops scanning, then polls every 250 ms until the scan mode is NONE, no copy, cut or
        /// paste is running, and the release manager is neither exporting, queued nor running. The
        /// loop has no timeout. It runs inside the delegate queued to the UI thread, so Sleep alone
        /// would block the message loop; DoEvents lets pending messages run between checks.
        /// </summary>
        private void WaitBeforeForceClose()
        {
            // wait for scanner to finish scanning
            if (IsCurrentJobOrBatchInvalid)
            {
                _eclipseScanManager.StopScan();
                while (_eclipseScanManager.CurrentScanMode != ScanMode.NONE || IsCopying || IsCutting || IsPasting || ReleaseManager.GetInstance().IsExportingOrQueued() || ReleaseManager.GetInstance().IsRunning)
                {
                    System.Threading.Thread.Sleep(250);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// The parameterless overloads pass false, so load errors are not shown; both forward to
        /// Utilities.
        /// </summary>
        internal static List<IExporter> LoadExporterAssemblies()
        {
            return LoadExporterAssemblies(false);
        }

        internal static List<IExporter> LoadExporterAssemblies(bool bShowError)
        {
            return Utilities.LoadExporterAssemblies(bShowError);
        }

        internal static List<IReleaseScript> LoadReleaseScriptsAssemblies()
        {
            return LoadReleaseScriptsAssemblies(false);
        }

        internal static List<IReleaseScript> LoadReleaseScriptsAssemblies(bool showError)
        {
            return Utilities.LoadReleaseScriptsAssemblies(showError);
        }

        /// <summary>
        /// Maps a display name to a script ID. Loaded release scripts are searched by Name first,
        /// then KCEC connectors by LocalizedName; a null or empty name, or no match, gives
        /// Guid.Empty. With no job open nothing happens.
        /// </summary>
        public void SetCurrentReleaseScript(string name)
        {
            if (CurrentJob != null)
            {
                Guid newScriptId = Guid.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    //look for type in release scripts
                    IReleaseScript releaseScript = _releaseScripts.FirstOrDefault(rs => rs.Name == name);
                    if (releaseScript != null)
                        newScriptId = releaseScript.Id;
                    else
                    {
                        //look for connectors 
                        var kcec = KCECRelease.KCECRegManager.Instance.Connectors.Where(kc => kc.Value.LocalizedName == name);
                        if (kcec.Any())
                            newScriptId = kcec.First().Key;
                    }
                }

                Guid oldScriptId = CurrentJob.Profile.CurrentReleaseScriptId;
                // Nothing happens when the ID is unchanged, so picking the same script again keeps
                // PDFOptions. For example, moving from a connector to script X first notifies the
                // connector and clears its stored data, then resets PDFOptions to Flate, stores
                // X's ID and raises the change event.
                if (!oldScriptId.Equals(newScriptId))
                {
                    if (IsReleaseScriptKCEC(oldScriptId)) // reset the custom fields before firing the event
                    {
                        KCECRelease.KCECSetupManager.NotifyDeleteEvent(CurrentJob);
                        CurrentJob.Profile.ReleaseScriptDataList[oldScriptId] = new ReleaseScriptData(oldScriptId); // clearing exsist data of KCEC release script
                    }
                    CurrentJob.Profile.PDFOptions = PDFOptionsType.Flate;
                    CurrentJob.Profile.CurrentReleaseScriptId = newScriptId;
                    OnCurrentReleaseScriptChanged();
                }
            }
        }

        /// <summary>
        /// Loaded scripts are searched first by the job's current ID, then KCEC connectors; an ID
        /// in neither throws UnknownScript. With no job open nothing happens.
        /// </summary>
        public void SetupCurrentReleaseScript()
        {
            if (CurrentJob != null)
            {
                foreach (IReleaseScript script in _releaseScripts)
                {
                    if (script.Id.Equals(CurrentJob.Profile.CurrentReleaseScriptId))
                    {
                        try
                        {
                            ReleaseScriptData data = CurrentJob.CurrentReleaseScriptData;                            
                            // Stored settings are loaded into the script and every exporter before
                            // Setup, so the dialog starts from the job's saved values.
                            DeserializeScriptSettings(script, _exporters, data);

                            if (script is IReleaseScript2)
                            {
                                // Keys are added only for items that exist. With batch B1 and page
                                // 3 open but no document, the dictionary holds CurrentBatchName=B1
                                // and CurrentPageNumber=3.
                                Dictionary<string, string> dicReleaseScriptSettings = new Dictionary<string, string>();
                                if (CurrentBatch != null)
                                    dicReleaseScriptSettings.Add("CurrentBatchName", CurrentBatch.Name);
                                if (CurrentDocument != null)
                                    dicReleaseScriptSettings.Add("CurrentDocumentNumber", CurrentDocument.Number.ToString());
                                if (CurrentPage != null)
                                    dicReleaseScriptSettings.Add("CurrentPageNumber", CurrentPage.Number.ToString());
                                ((IReleaseScript2)script).Setup(_exporters, CurrentJob, dicReleaseScriptSettings, new ExportLicenseData());
                            }
                            else
                                script.Setup(_exporters, CurrentJob.IndexFields, null);

                            // Settings are written back only when Setup returns normally; after an
                            // exception the stored data is left as it was, and the error is logged
                            // and shown.
                            SerializeScriptSettings(script, _exporters, data);
                        }
                        catch (Exception ex)
                        {
                            LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                            string msg = string.Format(EJRes.Ex_SetupExportConnectorError, script.Name, ex.Message);
                            EclipseMessageBox.ShowError(msg);
                        }
                        // RunGC runs after both success and failure before returning.
                        RunGC();
                        return;
                    }
                }
                if (KCECRelease.KCECRegManager.Instance.Connectors.ContainsKey(CurrentJob.Profile.CurrentReleaseScriptId))
                {
                    // The using block disposes the KCEC setup manager even if Setup throws.
                    // Job-settings-changed is raised only when the manager reports a change.
                    using (KCECRelease.KCECSetupManager mgr = new KCECRelease.KCECSetupManager(CurrentJob))
                    {
                        mgr.Open();
                        mgr.Setup();
                        if (mgr.IsChanged)
                        {
                            OnCurrentJobSettingsChanged();
                        }
                    }
                    RunGC();
                    return;
                }

                throw ExceptionFactory.CreateException(ReleaseExceptionEnum.UnknownScript);
            }
        }

        /// <summary>
        /// The script writes its settings to a memory stream, and the bytes are decoded as UTF-8
        /// into data.Settings. Each exporter's output is stored under its Id, so the bytes must be
        /// valid UTF-8 text to survive the round trip.
        /// </summary>
        private static void SerializeScriptSettings(IReleaseScript script, List<IExporter> theExporters, ReleaseScriptData data)
        {
            MemoryStream scriptStream = new MemoryStream();
            script.SerializeSettings(scriptStream);
            data.Settings = Encoding.UTF8.GetString(scriptStream.ToArray());
            scriptStream.Close();

            foreach (IExporter exporter in theExporters)
            {
                MemoryStream exporterStream = new MemoryStream();
                exporter.SerializeSettings(exporterStream);
                data.SetExporterSettings(exporter.Id, Encoding.UTF8.GetString(exporterStream.ToArray()));
                exporterStream.Close();
            }
        }

        /// <summary>
        /// Reverses SerializeScriptSettings: the UTF-8 text for the script and for each exporter,
        /// looked up by Id, is turned back into a stream that the matching object reads.
        /// </summary>
        internal static void DeserializeScriptSettings(IReleaseScript script, List<IExporter> theExporters, ReleaseScriptData data)
        {
            MemoryStream scriptStream = new MemoryStream(Encoding.UTF8.GetBytes(data.Settings));
            script.DeserializeSettings(scriptStream);
            scriptStream.Close();

            foreach (IExporter exporter in theExporters)
            {
                MemoryStream exporterStream = new MemoryStream(Encoding.UTF8.GetBytes(data.GetExporterSettings(exporter.Id)));
                exporter.DeserializeSettings(exporterStream);
                exporterStream.Close();
            }
        }

        internal static void AssignDocumentIDs(DiskBatch batch)
        {
            // A DocumentID of 0 marks a document that still needs one; documents with a nonzero ID
            // are left alone.
            List<DiskDocument> documentsWithoutIDs = new List<DiskDocument>();

            foreach (DiskDocument doc in batch.Documents)
            {
                if (doc.DocumentInfo.DocumentID == 0)
                {
                    documentsWithoutIDs.Add(doc);
                }
            }

            if (documentsWithoutIDs.Count > 0)
            {
                // One request reserves a block the size of the list, and IDs are handed out from
                // its start in document order; for example, three documents and a start of 500 get
                // 500, 501 and 502. With none missing, the server is not called.
                int startingID = BatchWorkflowClient.AcquireDocumentIDs(documentsWithoutIDs.Count);
                foreach (DiskDocument doc in documentsWithoutIDs)
                {
                    doc.DocumentInfo.DocumentID = startingID++;
                }
            }
        }

        public IReleaseScript GetCurrentReleaseScript()
        {
            return GetReleaseScript(CurrentJob);
        }

        /// <summary>
        /// Only loaded release scripts are searched, so a job using a KCEC connector, or a null
        /// job, yields null.
        /// </summary>
        private IReleaseScript GetReleaseScript(DiskJob job)
        {
            if (job != null)
            {
                foreach (IReleaseScript script in _releaseScripts)
                {
                    if (script.Id.Equals(job.Profile.CurrentReleaseScriptId))
                    {
                        return script;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reverses the lookup in SetCurrentReleaseScript. A release script name is used first,
        /// then a connector's localized name; no job or no match gives an empty string.
        /// </summary>
        public string CurrentReleaseScriptName()
        {
            var scriptName = string.Empty;
            if (CurrentJob != null)
            {
                var script = _releaseScripts.FirstOrDefault(rs => rs.Id == CurrentJob.Profile.CurrentReleaseScriptId);
                if (script != null)
                    scriptName = script.Name;
                else
                {
                    var kcec = KCECRelease.KCECRegManager.Instance.Connectors.Where(kc => kc.Key == CurrentJob.Profile.CurrentReleaseScriptId);
                    if (kcec.Any())
                        scriptName = kcec.First().Value.LocalizedName;
                }
            }
            return scriptName;
        }

        /// <summary>
        /// True exactly when the ID is a key among the registered KCEC connectors.
        /// </summary>
        public static bool IsReleaseScriptKCEC(Guid scriptId)
        {
            var kcec = KCECRelease.KCECRegManager.Instance.Connectors.Where(kc => kc.Key == scriptId);
            return kcec.Any();
        }

        /// <summary>
        /// Loads the named batch from the job's batches folder and hands it to the DiskBatch
        /// overload, which does the checking.
        /// </summary>
        public static void IsBatchReadyToBeExported(string batchName, DiskJob ofJob, Galtarix.Eclipse.Toolkit.EclipseLicenseLevel licenseLevel)
        {
            DiskBatch batch = DiskBatch.Load(ofJob, ofJob.JobBatchesPath(), batchName);
            IsBatchReadyToBeExported(batch, ofJob, licenseLevel);
        }
    }

}
