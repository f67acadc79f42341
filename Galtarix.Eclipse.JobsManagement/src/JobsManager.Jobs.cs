/*
 * Edits the settings of the open job's current index field and manages the in-memory list of jobs:
 * loading, opening, closing, creating, deleting and saving a copy. Each field setter does nothing
 * when there is no current field or the value is unchanged; otherwise it assigns the value and
 * raises OnCurrentIndexFieldSettingsChanged, and most setters also clear the undo/redo history.
 * The job list _jobs is guarded by m_JobsListLock and _currentJob refers to one of its entries.
 * Opening runs GetJobForOpen, a storage existence check, CloseJob, viewer and session restore,
 * UpdateCurrentJobSettings and then batch opening. Templates live in _jobTemplates, which is
 * reloaded from storage on every template lookup.
 */
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.JobsManagement.Properties;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;
using Galtarix.VRS.UI.Common.Tools;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DataHelper = Galtarix.VRS.UI.Common.DatabaseLookup.Utils.DataHelper;
using DataSourceObject = Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data.DataSourceObject;

namespace Galtarix.Eclipse.JobsManagement
{
    public partial class JobsManager : IUndoableManager
    {
        /// <summary>
        /// Runs ValidateIndexField on the new label before anything is changed. The old label is
        /// kept so that, for a job whose release script is KCEC, the setup manager receives both
        /// the old and the new name. Unlike most setters here, it leaves the undo/redo history
        /// untouched.
        /// </summary>
        public void SetCurrentIndexFieldLabel(string value)
        {
            if ((CurrentIndexField != null) && (!CurrentIndexField.Label.Equals(value)))
            {
                ValidateIndexField(value);

                string oldLabel = CurrentIndexField.Label;
                CurrentIndexField.Label = value;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.Label);

                if (CurrentJob != null &&
                    IsReleaseScriptKCEC(CurrentJob.Profile.CurrentReleaseScriptId))
                {
                    KCECSetupManager.NotifyIndexRenameEvent(CurrentJob, oldLabel, value);
                }
            }
        }        

        /// <summary>
        /// Clearing the undo/redo history after the change event means no earlier step can be
        /// undone past this new default value.
        /// </summary>
        public void SetCurrentIndexFieldDefault(string value)
        {
            if ((CurrentIndexField != null) && (!CurrentIndexField.Default.Equals(value)))
            {
                CurrentIndexField.Default = value;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.DefaultValue);
                _undoRedoManager.Clear();
            }
        }

        public void SetCurrentIndexFieldFormat(string value)
        {
            if ((CurrentIndexField != null) && (!CurrentIndexField.Format.Equals(value)))
            {
                CurrentIndexField.Format = value;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.Format);
                _undoRedoManager.Clear();
            }
        }

        /// <summary>
        /// The field's page number is replaced and the undo/redo history is cleared; the value
        /// itself is not range-checked here.
        /// </summary>
        public void SetCurrentIndexFieldOnPage(int value)
        {
            if ((CurrentIndexField != null) && (CurrentIndexField.OnPage != value))
            {
                CurrentIndexField.OnPage = value;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.OnPage);
                _undoRedoManager.Clear();
            }
        }

        public void SetCurrentIndexFieldMinimumLength(int value)
        {
            if ((CurrentIndexField != null) && (CurrentIndexField.MinimumLength != value))
            {
                CurrentIndexField.MinimumLength = value;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.MinimumLength);
                _undoRedoManager.Clear();
            }
        }

        /// <summary>
        /// The XOR is true only when the stored flag and the new value differ. For example, Sticky
        /// true and value false gives true, so the change is applied; true and true gives false, so
        /// it is a no-op.
        /// </summary>
        public void SetCurrentIndexFieldSticky(bool value)
        {
            if ((CurrentIndexField != null) && (CurrentIndexField.Sticky ^ value))
            {
                CurrentIndexField.Sticky = value;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.Sticky);
                _undoRedoManager.Clear();
            }
        }

        /// <summary>
        /// Uses the same XOR change test as the Sticky setter, and clears undo/redo history after
        /// the Require event.
        /// </summary>
        public void SetCurrentIndexFieldRequired(bool value)
        {
            if ((CurrentIndexField != null) && (CurrentIndexField.Required ^ value))
            {
                CurrentIndexField.Required = value;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.Require);
                _undoRedoManager.Clear();
            }
        }

        /// <summary>
        /// Offset and zoom scale changes raise the event but, unlike the other setters, keep the
        /// undo/redo history.
        /// </summary>
        public void SetCurrentIndexFieldOffset(Point value)
        {
            if (CurrentIndexField != null && !CurrentIndexField.Offset.Equals(value))
            {
                CurrentIndexField.Offset = value;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.Offset);
            }
        }

        public void SetCurrentIndexFieldZoomScale(int nZoomScale)
        {
            if (CurrentIndexField != null && CurrentIndexField.ZoomScale != nZoomScale)
            {
                CurrentIndexField.ZoomScale = nZoomScale;
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.ZoomScale);
            }
        }

        /// <summary>
        /// When the field is leaving the DbLookup type, the job's default index value drops its
        /// ODBC state before the type changes. The element mask is then rebuilt for the new type
        /// and copied to the default value, so the mask must be built before
        /// SetCurrentIndexFieldDefaultValueMask reads it.
        /// </summary>
        public void SetCurrentIndexFieldType(IndexFieldInfo.Type newType)
        {
            if ((CurrentIndexField != null) && (CurrentIndexField.FieldType != newType))
            {
                // The old type is tested before it is overwritten, so the ODBC reset runs only on
                // a switch away from DbLookup.
                if (CurrentIndexField.FieldType == IndexFieldInfo.Type.DbLookup)
                {
                    CurrentJob.DefaultIndexValue.ResetOdbc();
                }
                CurrentIndexField.FieldType = newType;
                CurrentIndexField.UpdateElementMask();

                SetCurrentIndexFieldDefaultValueMask(newType);
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.FieldType);
                _undoRedoManager.Clear();
            }
        }

        /// <summary>
        /// Copies the current field's element mask into the job's DefaultIndexValue. If the mask
        /// has not been built yet, it is built first, so the default value never receives a null
        /// mask from this path.
        /// </summary>
        public void SetCurrentIndexFieldDefaultValueMask(IndexFieldInfo.Type fieldType)
        {
            if (CurrentIndexField != null)
            {
                if (CurrentIndexField.ElementMask == null)
                {
                    CurrentIndexField.UpdateElementMask();
                }
                CurrentJob.DefaultIndexValue.SetElementMask(CurrentIndexField.ElementMask);
            }
        }

        /// <summary>
        /// Assumes a job is open, because _currentJob is used without a check. Returns early when
        /// the job has no DB lookup field. Otherwise the lookup field's mask is rebuilt first, then
        /// every StringValue field's mask, then the default value mask of the current field is
        /// copied again.
        /// </summary>
        public void UpdateDatabaseLookupIndexFieldElementMask()
        {
            IndexField dbLookupField = _currentJob.DbLookupIndexField;
            if (dbLookupField == null)
            {
                return;
            }

            dbLookupField.UpdateElementMask();

            // StringValue fields are rebuilt because their masks depend on the DB lookup field, so
            // they must follow its rebuild.
            foreach (IndexField field in _currentJob.IndexFields)
            {
                if (field.FieldType == IndexFieldInfo.Type.StringValue)
                {
                    field.UpdateElementMask();
                }
            }

            SetCurrentIndexFieldDefaultValueMask(_currentJob.CurrentIndexField.FieldType);
        }

        /// <summary>
        /// The data source is reloaded only when the lookup field reports no cached data table,
        /// which avoids a second fetch.
        /// </summary>
        public void RefreshDatabaseLookupIndexFieldDataSource()
        {
            if (CurrentJob != null && CurrentJob.DbLookupIndexField != null && !CurrentJob.DbLookupIndexField.IsDataTableCached())
            {
                CurrentJob.DbLookupIndexField.RefreshDataSource();
            }
        }

        /// <summary>
        /// Walks every ChoiceList field of the open job. Other field types are skipped, and nothing
        /// happens when no job is open.
        /// </summary>
        public void UpdateAllChoiceListIndexFieldAvailableValues()
        {
            if (CurrentJob != null)
            {
                foreach (IndexField field in CurrentJob.IndexFields)
                {
                    if (field.FieldType == IndexFieldInfo.Type.ChoiceList)
                    {
                        UpdateChoiceListIndexFieldAvailableValues(field);
                    }
                }
            }
        }

        /// <summary>
        /// Fills a database-backed choice list. It acts only when ChoiceListDbLookUp is set and the
        /// active table names an index column. A failed fetch shows its message in a box and leaves
        /// the list unchanged. On success the fetched rows become one value per non-empty line, the
        /// cached table data is cleared, and the mask is rebuilt. If this is the current field, its
        /// default value mask is also updated.
        /// </summary>
        public void UpdateChoiceListIndexFieldAvailableValues(IndexField choiceField)
        {
            bool success = false;

            if (choiceField.ChoiceListDbLookUp)
            {
                DataSourceObject dataSource = choiceField.DataSource;
                if (dataSource != null && dataSource.ActiveTable != null && !string.IsNullOrEmpty(dataSource.ActiveTable.IndexField))
                {
                    try
                    {
                        // The description column is requested only when it is set and differs from
                        // the index column. For example, index "Code" with description "Code" asks
                        // for no extra column, while description "Name" adds it.
                        if (string.IsNullOrEmpty(dataSource.ActiveTable.DescriptionField) || dataSource.ActiveTable.IndexField.Equals(dataSource.ActiveTable.DescriptionField))
                        {
                            success = DataObjectController.Instance().FillDataSource(dataSource, dataSource.ActiveTableName, dataSource.ActiveTable.IndexField, new string[] { });
                        }
                        else
                        {
                            success = DataObjectController.Instance().FillDataSource(dataSource, dataSource.ActiveTableName, dataSource.ActiveTable.IndexField, new string[] { dataSource.ActiveTable.DescriptionField });
                        }
                    }
                    catch (Exception ex)
                    {
                        EclipseMessageBox.ShowMessage(ex.Message);
                    }

                    if (success)
                    {
                        try
                        {
                            string[] colNames;
                            // Any non-empty description column is included here, even one equal to
                            // the index column.
                            if (!string.IsNullOrEmpty(dataSource.ActiveTable.DescriptionField))
                            {
                                colNames = new string[] { dataSource.ActiveTable.IndexField, dataSource.ActiveTable.DescriptionField };
                            }
                            else
                            {
                                colNames = new string[] { dataSource.ActiveTable.IndexField };
                            }
                            // Trim drops leading and trailing whitespace, and splitting on both
                            // '\n' and '\r' with RemoveEmptyEntries stops CRLF pairs from yielding
                            // blank items. For example, "A\r\nB\r\n" becomes ["A", "B"].
                            string[] newValues = DataHelper.ParseFromDataTableToString(dataSource.ActiveTable.Data, colNames).Trim().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                            choiceField.AvailableValues = new ReadOnlyCollection<string>(newValues);
                        }
                        catch
                        {
                            // A parsing failure is swallowed. The existing AvailableValues stay as
                            // they were and the mask is not rebuilt.
                            success = false;
                        }
                        finally
                        {
                            // Runs whether parsing succeeded or not, so the fetched rows are never
                            // kept on the data source after conversion.
                            choiceField.DataSource.ActiveTable.SetData(null);
                        }
                    }

                    if (success)
                    {
                        choiceField.UpdateElementMask();
                        // Compares against the current field's Id, so a current field must exist
                        // when this runs.
                        if (choiceField.Id.Equals(_currentJob.CurrentIndexField.Id))
                        {
                            SetCurrentIndexFieldDefaultValueMask(choiceField.FieldType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the list only for ChoiceList fields. For DbLookup and StringValue fields only the
        /// masks are rebuilt, and other types rebuild nothing. The change event and the undo/redo
        /// clear run for every type whenever a current field exists.
        /// </summary>
        public void SetCurrentIndexFieldAvailableValues(IList<string> values)
        {
            if (CurrentIndexField != null)
            {
                IndexFieldInfo.Type fieldType = _currentJob.CurrentIndexField.FieldType;
                switch (fieldType)
                {
                    case IndexFieldInfo.Type.ChoiceList:
                        {
                            // ReadOnlyCollection wraps the given list without copying it, so later
                            // changes to the caller's list show through in AvailableValues.
                            CurrentIndexField.AvailableValues = new ReadOnlyCollection<string>(values);
                            CurrentIndexField.UpdateElementMask();
                            SetCurrentIndexFieldDefaultValueMask(CurrentIndexField.FieldType);
                        }
                        break;
                    case IndexFieldInfo.Type.DbLookup:
                        {
                            CurrentIndexField.UpdateElementMask();
                            //modify dependency IndexField
                            foreach (IndexField field in CurrentJob.IndexFields)
                            {
                                if (field.FieldType == IndexFieldInfo.Type.StringValue)
                                {
                                    field.UpdateElementMask();
                                }
                            }

                            SetCurrentIndexFieldDefaultValueMask(CurrentIndexField.FieldType);
                        }
                        break;
                    // A plain string field rebuilds only its own mask and copies it to the default
                    // value.
                    case IndexFieldInfo.Type.StringValue:
                        {
                            CurrentIndexField.UpdateElementMask();
                            SetCurrentIndexFieldDefaultValueMask(CurrentIndexField.FieldType);
                        }
                        break;
                }
                OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.AvailableValues);
                _undoRedoManager.Clear();
            }
        }

        /// <summary>
        /// This is a cheap way - make a direct call. Ui part to be like other OCR Indexfield properties
        /// </summary>
        public IndexField DBLookupField
        {
            // Reads straight from _currentJob, so it needs an open job.
            get
            {
                return _currentJob.DbLookupIndexField;
            }
        }



        #region Jobs Management



        /// <summary>
        /// Maps each job's header to the headers of its batches. If adding or enumerating throws,
        /// including a duplicate header key, the job is skipped while IsCurrentJobOrBatchInvalid
        /// holds; otherwise the exception is rethrown. A job that fails midway through its batches
        /// keeps its entry with the headers collected so far.
        /// </summary>
        private Dictionary<JobHeader, List<BatchHeader>> GetAllJobHeaders(List<DiskJob> jobs)
        {
            var ret = new Dictionary<JobHeader, List<BatchHeader>>();

            foreach (DiskJob job in jobs)
            {
                try
                {
                    ret.Add(job.Header, new List<BatchHeader>());

                    foreach (DiskBatch batch in job.Batches)
                    {
                        ret[job.Header].Add(batch.Header);
                    }
                }
                catch
                {
                    if (IsCurrentJobOrBatchInvalid)
                    {
                        continue;
                    }

                    throw;
                }
            }

            return ret;
        }

        /// <summary>
        /// Reloads the Jobs collection. Any currently opened job is closed and must be explicitly reopened by user.
        /// </summary>
        public void RefreshJobsList()
        {
            // Under the list lock, it reads the non-template job names from database storage and
            // loads each job except the open one. The open job is reused as the same object with
            // its batches refreshed, so it stays open. A job that fails to load is logged and left
            // out. _jobs is replaced and listeners notified only when storage and the name list
            // are both non-null.
            lock (m_JobsListLock)
            {
                IJobStorage jobStorage = Storage.GetJob(StorageMode.DBMode);
                if (jobStorage != null)
                {
                    List<DiskJob> jobsList = new List<DiskJob>();

                    List<string> jobNames = jobStorage.GetJobNames(false);
                    if (jobNames != null)
                    {
                        foreach (string jobName in jobNames)
                        {
                            // String.Compare returns 0 for equal names, so only the open job takes
                            // the reuse branch.
                            if (_currentJob == null || String.Compare(jobName, _currentJob.Name) != 0)
                            {
                                try
                                {
                                    DiskJob job = DiskJob.Load(jobName, false, null, true);
                                    job.RefreshBatchesList();
                                    jobsList.Add(job);
                                }
                                catch (Exception ex)
                                {
                                    LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                                    continue;
                                }
                            }
                            else
                            {
                                jobsList.Add(_currentJob);
                                _currentJob.RefreshBatchesList();
                            }
                        }

                        // The old list is replaced in one step, so cached jobs missing from
                        // storage disappear from it.
                        _jobs = jobsList;

                        OnJobsListChanged(new JobsListChangedEventArgs(GetAllJobHeaders(_jobs)));
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the JobTemplate collection. 
        /// </summary>
        public void RefreshJobTemplatesList()
        {
            // Lists template names (true selects templates) and loads each one, logging and
            // skipping any that fail. This runs without the list lock, and afterwards
            // _jobTemplates is replaced and listeners are notified.
            List<DiskJob> newTemplates = new List<DiskJob>();

            List<string> templateList = Storage.GetJob(StorageMode.DBMode).GetJobNames(true);
            foreach (string templateName in templateList)
            {
                try
                {
                    DiskJob template = DiskJob.Load(templateName, true, null, true);
                    newTemplates.Add(template);
                }
                catch (Exception ex)
                {
                    LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                    continue;
                }
            }

            _jobTemplates = newTemplates;
            OnJobTemplatesListChanged();
        }

        /// <summary>
        /// Opens a job. Any currently opened job is closed before. Reloads the current Settings page.
        /// </summary>
        /// <param name="jobName"></param>
        public void OpenJob(string jobName)
        {
            // Opens with no batch name and asks CloseJob to save the job being replaced.
            OpenJob(jobName, null, true);
        }

        /// <summary>
        /// Opens a job. Any currently opened job is closed before. Reloads the current Settings page.
        /// </summary>
        /// <param name="jobName"></param>
        public void OpenJob(string jobName, string batchName, bool saveCurrentJob)
        {
            // The cached entry's settings are reloaded before the storage check below. A name that
            // is cached but no longer in the database is removed from the list and listeners are
            // told before JobNotFound is thrown.
            DiskJob newJob = GetJobForOpen(jobName);
            bool jobExists = IsJobExistedInDatabase(jobName, false);
            if (!jobExists && newJob != null)
            {
                DeleteJob(jobName);
                OnJobsListChanged(new JobsListChangedEventArgs(GetAllJobHeaders(_jobs)));
            }
            if (!jobExists)
            {
                throw CommonException.ExceptionFactory.CreateException(CommonException.JobExceptionEnum.JobNotFound, new Dictionary<CommonException.JobExceptionParamEnum, object>() { { CommonException.JobExceptionParamEnum.JobName, jobName } });
            }

            // The job exists in storage but not in the list, so it is loaded, given ODBC defaults
            // and inserted in name order.
            if (newJob == null)
            {
                newJob = DiskJob.Load(jobName, false, null, false);
                // set the odbc page none
                newJob.InitODBCDefaultValues(false);
                InsertJob(newJob);
            }
            // just refresh if new job is current one
            if (!object.ReferenceEquals(newJob, _currentJob))
            {
                // The previous job is closed while _currentJob still points at it, because
                // CloseJob works on _currentJob.
                CloseJob(true, saveCurrentJob);

                if (EScanSettingsManager != null)
                {
                    EScanSettingsManager.RefreshScanProfilesList();
                }

                _currentJob = newJob;                
                // Viewers are restored from the job's saved session layout, then switched to the
                // session's working mode.
                _viewersManager.Load(_currentJob.Session.CurrentWorkingMode, _currentJob.Session.ViewersState);
                _viewersManager.SetCurrentWorkingMode(_currentJob.Session.CurrentWorkingMode);
                AppSettingsManager.GetInstance().LastJobUsed = jobName;
                _currentJob.Open(_userName);

                UpdateCurrentJobSettings();

                try
                {
                    _currentJob.RefreshBatchesList();

                    // A named batch is opened if the job has it. Otherwise the name is validated
                    // against the job's batch path and a new batch is created, with the last
                    // argument false only in Workflow mode.
                    if (!string.IsNullOrEmpty(batchName))
                    {
                        if (_currentJob.GetBatch(batchName) != null)
                        {
                            // existing batch
                            OpenBatch(batchName, false, false);
                        }
                        else
                        {
                            Storage.GetBatch(StorageMode.DBMode).ValidateBatchName(jobName, _currentJob.JobBatchesPath(), batchName);
                            NewBatch(batchName, true, !(EclipseViewersManager.GetInstance().WorkingMode == EclipseWorkingMode.Workflow));
                        }
                    }
                    else
                    {
                        // Last opened batch
                        if (_currentJob.BatchExists(_currentJob.Session.LastBatchOpened))
                        {
                            // The last batch from the session is reopened only if it still exists
                            // and is neither already opened nor locked.
                            DiskBatch oldLastBatch = _currentJob.GetBatch(_currentJob.Session.LastBatchOpened);
                            if (oldLastBatch != null && !oldLastBatch.IsOpened && !oldLastBatch.IsLocked)
                            {
                                OpenBatch(_currentJob.Session.LastBatchOpened, false, false);
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when batch opening throws, so the views are refreshed and the
                    // freshly opened job never starts marked as changed.
                    OnCurrentJobChanged(true); // HACK: Always refresh views with this option.
                    _currentJob.IsChanged = false;
                }
            }
        }

        /// <summary>
        /// Reloads the job settings into current job and forces the Settings Panel to refresh.
        /// </summary>
        private void ReloadCurrentJobSettings(bool ignoreShowError)
        {
            // A differing write time in storage triggers a full reload: settings, zonal samples,
            // ODBC defaults and scan settings, followed by a refresh and clearing of IsChanged.
            // Otherwise, if only the associated scan profile was updated, that profile is reloaded
            // when it still appears in the current scanner's list. If neither changed, nothing
            // happens.
            if (IsJobUpdated(_currentJob.LastWriteTime))
            {
                _currentJob.ReloadJobSettings(true, false, ignoreShowError);
                _currentJob.UpdateZonalSamples(_currentJob.Profile.IndexFields, false);
                _currentJob.InitODBCDefaultValues(ignoreShowError);

                UpdateCurrentJobSettings();
                OnCurrentJobChanged(true); // HACK: Always refresh views with this option.
                _currentJob.IsChanged = false;
            }
            else
            {
                if (EScanSettingsManager.IsScanProfileUpdated(EScanSettingsManager.CurrentScannerName,
                    _currentJob.Settings.AssociatedProfile))
                {
                    // A count above zero means the scanner still offers a profile with the job's
                    // associated name.
                    if (EScanSettingsManager.GetScanProfileNameList(EScanSettingsManager.CurrentScannerName)
                        .Count(item => item.ProfileName == _currentJob.Settings.AssociatedProfile) > 0)
                    {
                        EScanSettingsManager.LoadScanProfile(CurrentJob.Settings.AssociatedProfile,
                            EScanSettingsManager.CurrentScannerName);
                    }

                    OnCurrentJobChanged(true); // HACK: Always refresh views with this option.
                    _currentJob.IsChanged = false;
                }
            }
        }

        private void UpdateCurrentJobSettings()
        {
            // Order matters: choice lists are refilled before the DB lookup masks are rebuilt. The
            // job's scan settings are then handed to the scan settings manager with the job's scan
            // folder applied. Next-open actions are emptied, and the associated profile is loaded
            // only when the current scanner lists it.
            if (CurrentJob != null)
            {
                // Refresh all choice list value from data source
                UpdateAllChoiceListIndexFieldAvailableValues();
                // update element masks of the DBLookup field and its dependent fields
                UpdateDatabaseLookupIndexFieldElementMask();

                // Update EScan settings from current job 
                EScanSettingsManager.SetCurrentJobSettings(CurrentJob.Settings.ScanSettings);

                // Set instead desired scanned folder - for Job case
                EScanSettingsManager.SetValue(ScanSettingsID.ScanElementsFolderPath,
                    CurrentJob.Session.LocalScannersSettings.FolderScan.FolderPath);

                // All next open actions are defined in job's scan profile so then this setting is unnecessary
                CurrentJob.Settings.ScanSettings.SetNextOpenActionList(new List<LoadAction>());

                // Load associated scan profile 
                if (EScanSettingsManager.GetScanProfileNameList(EScanSettingsManager.CurrentScannerName)
                    .Count(item => item.ProfileName == _currentJob.Settings.AssociatedProfile) > 0)
                {
                    EScanSettingsManager.LoadScanProfile(CurrentJob.Settings.AssociatedProfile,
                        EScanSettingsManager.CurrentScannerName);
                }
            }
        }

        /// <summary>
        /// Prompts the users to save the current job as needed.
        /// </summary>
        /// <returns></returns>
        public DialogResult AskAndPublish()
        {
            // The prompt appears only for an Administrator while the open job has unsaved changes;
            // in every other case the result stays No. Yes saves the job. No also clears
            // IsChanged, so a non-administrator with changes gets No, nothing is saved and the
            // flag is reset. Cancel leaves everything as is, and callers stop on it.
            DialogResult result = DialogResult.No;
            if (_currentJob != null && _currentJob.IsChanged &&
                AppSettingsManager.GetInstance().RoleType == RoleType.Administrator)
            {
                result = EclipseMessageBox.ShowWarning(Resources.Msg_PublishJobChanges, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
            }

            if (result == DialogResult.Yes && _currentJob != null)
            {
                IsValidationScriptCompiled(_currentJob, ScriptType.JobValidationScript);
                _currentJob.Save();
            }

            if (_currentJob != null && _currentJob.IsChanged && result == DialogResult.No)
            {
                _currentJob.IsChanged = false;
            }

            return result;
        }

        private bool IsJobExistedInDatabase(string jobName, bool isTemplate)
        {
            // Asks database storage directly, not the cached list; isTemplate picks templates or
            // jobs.
            return Storage.GetJob(StorageMode.DBMode).JobExists(jobName, isTemplate);
        }

        public bool IsJobUpdated(DateTime lastWriteTime)
        {
            // Always false in Desktop app mode or with no open job. Otherwise it reloads the open
            // job's header from storage and reports true when its LastWriteTime differs from the
            // value passed in.
            bool isUpdated = false;

            if (Storage.AppMode != AppMode.Desktop && CurrentJob != null)
            {
                JobHeader tmpJobHeader = DiskJob.LoadHeader(CurrentJob.Name, false).Header;

                if (tmpJobHeader.LastWriteTime != lastWriteTime)
                {
                    isUpdated = true;
                }
            }

            return isUpdated;
        }

        /// <summary>
        /// Closes current job, clear job settings for scan and clear current job
        /// </summary>
        public void CloseJob()
        {
            // The public form both sends view updates and passes true as the save flag.
            CloseJob(true, true);
        }

        /// <summary>
        /// Closes current job, clear job settings for scan and clear current job
        /// </summary>
        private void CloseJob(bool sendUpdates, bool saveCurrentJob)
        {
            // Does nothing without an open job. In Desktop mode, every batch header except the
            // current batch's is saved first. With sendUpdates, viewer layout is captured before
            // the batch and job are closed. _currentJob becomes null only after the Closing event,
            // so handlers can still see the job, and the undo/redo history is cleared even without
            // sendUpdates.
            if (_currentJob != null)
            {
                if (Storage.AppMode == AppMode.Desktop)
                {
                    foreach (DiskBatch batch in BatchesList)
                    {
                        if (CurrentBatch == null || !CurrentBatch.Name.Equals(batch.Name))
                        {
                            // just need to save the the modified header
                            batch.SaveBatchHeader(batch.Header, TransactionInfo.Default);
                        }
                    }
                }

                if (sendUpdates)
                {
                    // Must save layout before closing job.
                    _viewersManager.WorkingMode = EclipseWorkingMode.Desktop;
                    // A fresh list is given to the session so the save below does not append to
                    // the old layout entries.
                    _currentJob.Session.ViewersState = new List<EclipseViewerState>();

                    _viewersManager.Save(_currentJob.Session.ViewersState);
                    // Reads back the working mode assigned just above and stores it in the
                    // session.
                    _currentJob.Session.CurrentWorkingMode = _viewersManager.WorkingMode;
                }

                CloseBatch(false, true, false, false);

                EScanSettingsManager.SetCurrentJobSettings(null);

                OnCurrentJobClosing();

                _currentJob.Close(saveCurrentJob);
                _currentJob = null;

                if (sendUpdates)
                {
                    OnCurrentJobChanged(true); // HACK: Always refresh views with this option.
                }

                //Clear out the undo redo buffer
                _undoRedoManager.Clear();

                if (sendUpdates)
                {
                    _viewersManager.SetCurrentWorkingMode(EclipseWorkingMode.BeforeJobOpened);
                }
            }
        }

        /// <summary>
        /// Gets a job from the jobs list. 
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="requireLatestSettings">if set to <c>true</c> the settings are loaded from the DB (if the job is not the current job).</param>
        /// <returns></returns>
        public DiskJob GetJob(string jobName, bool requireLatestSettings)
        {
            // Searches only the cached list, with a case-sensitive Equals, and returns null when
            // the name is absent; storage is not consulted. With requireLatestSettings, the open
            // job reloads only if storage shows a newer write, while any other job reloads
            // unconditionally with errors suppressed.
            bool isCurrentJob = (_currentJob != null && String.Compare(_currentJob.Name, jobName) == 0);

            lock (m_JobsListLock)
            {
                foreach (DiskJob job in _jobs)
                {
                    if (job.Name.Equals(jobName))
                    {
                        if (requireLatestSettings)
                        {
                            if (isCurrentJob)
                            {
                                ReloadCurrentJobSettings(true);
                            }
                            else
                            {
                                job.ReloadJobSettings(true, false, true);
                            }

                        }

                        return job;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a job from the jobs list. 
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        ///  <returns></returns>
        public DiskJob GetJobForOpen(string jobName)
        {
            // Always reloads the matched job before returning it. The open job goes through
            // ReloadCurrentJobSettings with errors shown. Any other job reloads its settings,
            // zonal samples and ODBC defaults. Returns null when the name is not in the cached
            // list.
            bool isCurrentJob = _currentJob != null && String.Compare(_currentJob.Name, jobName) == 0;

            lock (m_JobsListLock)
            {
                foreach (DiskJob job in _jobs)
                {
                    if (job.Name.Equals(jobName))
                    {
                        if (isCurrentJob)
                        {
                            ReloadCurrentJobSettings(false);
                        }
                        else
                        {
                            job.ReloadJobSettings(true, false, false);
                            job.UpdateZonalSamples(job.Profile.IndexFields, false);
                            job.InitODBCDefaultValues(false);
                        }

                        return job;
                    }
                }
            }

            return null;
        }

        private DiskJob GetJobTemplate(string jobName)
        {
            // The whole template list is reloaded from storage on every call, and the match is
            // then loaded a second time so its profile, header, settings, index fields and session
            // are copied onto the list entry.
            RefreshJobTemplatesList();

            foreach (DiskJob job in _jobTemplates)
            {
                if (String.Compare(job.Name, jobName) == 0)
                {
                    DiskJob secondaryDiskJob = DiskJob.Load(jobName, true, null, true);

                    job.Profile = secondaryDiskJob.Profile;
                    job.Header = secondaryDiskJob.Header;
                    job.Settings = secondaryDiskJob.Settings;
                    job.IndexFields = secondaryDiskJob.IndexFields;
                    job.Session = secondaryDiskJob.Session;
                    
                    return job;
                }
            }

            return null;
        }

        public bool JobExists(string jobName)
        {
            // Checks only the in-memory list, so a job present in the database but not yet listed
            // reports false.
            return GetJob(jobName, false) != null;
        }

        public bool JobTemplateExists(string jobName)
        {
            // Each call reloads every template from storage through GetJobTemplate.
            return GetJobTemplate(jobName) != null;
        }

        public void NewJobFromTemplate(string jobName, string templateName)
        {
            // Returns silently if the user cancels the save prompt. The name is trimmed before
            // validation, and a missing template throws JobNotFound.
            if (AskAndPublish() == DialogResult.Cancel)
            {
                return;
            }

            jobName = jobName.Trim();

            Storage.GetJob(StorageMode.DBMode).ValidateJobName(null, jobName, false);

            DiskJob template = GetJobTemplate(templateName);
            if (template == null)
            {
                throw CommonException.ExceptionFactory.CreateException(CommonException.JobExceptionEnum.JobNotFound, new Dictionary<CommonException.JobExceptionParamEnum, object>() { { CommonException.JobExceptionParamEnum.JobName, templateName } });
            }

            // The new job is built before the open job is closed, so a failure in FromTemplate
            // leaves the current job open.
            DiskJob newJob = DiskJob.FromTemplate(jobName, template);
            CloseJob();

            //No need to nullify prev Settings as CloseJob above would by default set current job settings to null 
            JobSettings tmpScanSettings = newJob.Settings.ScanSettings;

            // The template's scan settings are set aside and the job gets freshly initialised
            // ones. They are applied through EScanSettingsManager only after NewJob has opened the
            // job and handed its settings to that manager.
            newJob.Settings.ScanSettings = null;
            
            newJob.Init_JobsScanSettings();
            NewJob(newJob);
            EScanSettingsManager.Template_ApplyTemplate(tmpScanSettings);

        }

        public void NewJob(string jobName)
        {
            // A null name throws before the save prompt. A blank name reaches ValidateJobName
            // after trimming.
            if (jobName == null)
            {
                throw CommonException.ExceptionFactory.CreateException(CommonException.JobExceptionEnum.JobNameEmpty);
            }

            if (AskAndPublish() == DialogResult.Cancel)
            {
                return;
            }

            jobName = jobName.Trim();

            // The name is validated against the jobs' root path, and a name already in the
            // database throws Existing before the open job is closed.
            string rootPath = Storage.GetJob(StorageMode.DBMode).GetJobsBatchesRootPath();

            Storage.GetJob(StorageMode.DBMode).ValidateJobName(rootPath, jobName, false);
            if (Storage.GetJob(StorageMode.DBMode).JobExists(jobName, false))
            {
                throw CommonException.ExceptionFactory.CreateException(CommonException.JobExceptionEnum.Existing, new Dictionary<CommonException.JobExceptionParamEnum, object>() { { CommonException.JobExceptionParamEnum.JobName, jobName } });
            }

            CloseJob();

            NewJob(new DiskJob(rootPath, jobName, false));
        }

        private void NewJob(DiskJob job)
        {
            // The lock is a Monitor lock and so re-entrant: OpenJob can take m_JobsListLock again
            // on this thread through GetJobForOpen and InsertJob. Listeners hear of the new job
            // before it is opened.
            lock (m_JobsListLock)
            {
                InsertJob(job);

                OnJobCreated(new JobCreatedEventArgs(job));
                OnJobsListChanged(new JobsListChangedEventArgs(GetAllJobHeaders(_jobs)));

                OpenJob(job.Name);
            }
        }

        private void InsertJob(DiskJob job)
        {
            lock (m_JobsListLock)
            {
                // Walks backward to the last entry whose name sorts before the new one and inserts
                // right after it, keeping a name-ordered list ordered. For [A, C, E] inserting D:
                // E is skipped, C stops the loop at 1, and D goes to index 2. An empty list or a
                // smallest name gives index 0, and an equal name lands before the existing one.
                int i = _jobs.Count - 1;

                for (; i >= 0; i--)
                {
                    DiskJob jobAtPos = _jobs[i];

                    if (0 > String.Compare(jobAtPos.Name, job.Name))
                    {
                        break;
                    }
                }

                _jobs.Insert(i + 1, job);
            }
        }

        /// <summary>
        /// Completely deletes the job.
        /// </summary>
        public void DeleteCurrentJob()
        {
            // Returns without an open job. A job that is not empty throws JobNotEmpty before
            // anything is closed.
            if (_currentJob == null)
            {
                return;
            }

            // The reference is kept because CloseJob sets _currentJob to null.
            DiskJob job = _currentJob;

            if (!DiskJob.IsEmpty(job.Name))
            {
                throw CommonException.ExceptionFactory.CreateException(CommonException.JobExceptionEnum.JobNotEmpty, new Dictionary<CommonException.JobExceptionParamEnum, object>() { { CommonException.JobExceptionParamEnum.JobName, job.Name } });
            }

            if (job.IsOpened)
            {
                CloseJob();
            }

            // Storage is deleted first, then the cached entry, then listeners get the new list and
            // the deletion event.
            Storage.GetJob(StorageMode.DBMode).DeleteJob(job.Name, job.Header.JobsBatchesPath, false);

            DeleteJob(job.Name);

            OnJobsListChanged(new JobsListChangedEventArgs(GetAllJobHeaders(_jobs)));

            OnJobDeleted(new JobDeletedEventArgs(job.Name));
        }

        /// <summary>
        /// Completely deletes the job.
        /// </summary>
        /// <param name="jobName">Name of the job.</param>
        private void DeleteJob(string jobName)
        {
            // Removes only the first entry with an exact name match, telling the KCEC setup
            // manager first when the job uses that release script. Storage is not touched, and an
            // unknown name does nothing.
            lock (m_JobsListLock)
            {
                if (_jobs.Count > 0)
                {
                    for (int i = 0; i < _jobs.Count; i++)
                    {
                        if (_jobs[i].Name.Equals(jobName))
                        {
                            if (IsReleaseScriptKCEC(_jobs[i].Profile.CurrentReleaseScriptId))
                            {
                                KCECSetupManager.NotifyDeleteEvent(_jobs[i]);
                            }
                            _jobs.RemoveAt(i);
                            return;
                        }
                    }
                }
            }
        }        

        public string PossibleNameSaveAsJob()
        {
            if (_currentJob == null)
            {
                return String.Empty;
            }

            // The first candidate comes from the JobsManager_CopyOf0 resource. While a candidate
            // exists in the database, the next one uses JobsManager_Copy0Of1 with a counter that
            // starts at 2, because of the pre-increment from 1, and then rises to 3, 4 and so on.
            string possibleJobName = String.Format(Resources.JobsManager_CopyOf0, _currentJob.Name);

            int index = 1;
            while (Storage.GetJob(StorageMode.DBMode).JobExists(possibleJobName, false))
            {
                possibleJobName = String.Format(Resources.JobsManager_Copy0Of1, ++index, _currentJob.Name);
            }
            return possibleJobName;
        }

        public string PossibleNameSaveAsJobTemplate()
        {
            if (_currentJob == null)
            {
                return String.Empty;
            }

            string possibleJobName = String.Format(Resources.JobsManager_TemplateOf0, _currentJob.Name);
            int index = 1;
            // Each existence test reloads the full template list, so every loop pass reads storage
            // again.
            while (JobTemplateExists(possibleJobName))
            {
                possibleJobName = String.Format(Resources.JobsManager_Template0Of1, ++index, _currentJob.Name);
            }
            return possibleJobName;
        }

        public string PossibleNewJobName()
        {
            // Tries the default name, then "{default} (2)", "{default} (3)" and so on. For
            // example, if the default name and its "(2)" form exist, the result is the "(3)" form.
            string possibleJobName = Resources.DefaultJobName;

            int index = 1;
            while (Storage.GetJob(StorageMode.DBMode).JobExists(possibleJobName, false))
            {
                possibleJobName = string.Format("{0} ({1})", Resources.DefaultJobName, ++index);
            }
            return possibleJobName;
        }

        public void SaveCurrentJobAs(string newJobName, bool overwrite)
        {
            // Returns without an open job. After the trimmed name is validated and the copy is
            // saved, the list is rebuilt from storage so the copy is found. OpenJob then closes
            // and saves the original job and opens the copy.
            if (_currentJob == null)
            {
                return;
            }
            newJobName = newJobName.Trim();
            Storage.GetJob(StorageMode.DBMode).ValidateJobName(null, newJobName, false);

            _currentJob.SaveAs(newJobName, overwrite);

            RefreshJobsList();
            OpenJob(newJobName);
        }

        #endregion
    }
}
