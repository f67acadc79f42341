using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Shared;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Microsoft.Win32;
using Galtarix.Eclipse.Tools;
using System.Security;
using System.ServiceModel.Channels;
using Galtarix.Eclipse.JobsManagement;
using System.Data.SqlClient;
using System.ComponentModel;
using System.ServiceModel;
using Galtarix.Eclipse.CommonException;
using System.ServiceModel.Description;

namespace Galtarix.Eclipse.JobsManagement
{
	public partial class JobsManager : IUndoableManager
	{
		#region constants

		private const string DES_IMAGE_IMPORTING_DIR = "DD";
		private const string TEMP_IMAGE_IMPORTING_DIR = "TD";

		#endregion

		#region Private Members

		private static JobsManager _jobsManager;

		// The clipboard manager object.
		private ClipboardManager _clipboardManager;

		// The current job being edited.
		private DiskJob _currentJob;

		// capture manager instance
		private EclipseScanManager _eclipseScanManager;

		// EclipseToolsManager object
		internal EclipseToolsManager _eclipseToolsManager;

		//Used indicates this is the first sheet for multifeed in a scan session
		private bool _firstMultifeedSheet;

		// The scanner position to where insert next batch of scan pages.
		private int _insertScanPosition;

		// The internal jobs list.
		private List<DiskJob> _jobs;

		// The internal job templates list.
		private List<DiskJob> _jobTemplates;

		// A flag indicates if the jobs manager already opened jobs.
		private bool _opened = false;

		//Whether the batch is empty before scanning different profile
		private BatchState _preScanState;

		private int _vrsDeletedPageCount;

		// undo/redo manager
		private UndoRedoManager _undoRedoManager;

		// viewers manager
		internal EclipseViewersManager _viewersManager;

		// waiting dialog manager
		private WaitingDialogManager _waitingDialogManager;

		internal int m_CounterForAutoSaveBatchPerScanningPages;

		private bool _isCancel;

		private bool _isStopped;

		private bool _isInProgress;

		private Thread _theThread;

		private JobsManagerThread _jobsManagerThreadInstance;

		private bool _ocrRunning;

		#endregion

		#region Native Methods

		/// <summary>
		/// Loaded only from this assembly's directory. Strings are marshalled as ANSI, so path
		/// characters outside the system code page do not survive. nOutFileBufLen must not exceed
		/// sbOutFileBuf's capacity.
		/// </summary>
		[DllImport("ImgConv.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		private static extern int ImgConvProcess([MarshalAs(UnmanagedType.LPStr)] string szInFilename,
													[MarshalAs(UnmanagedType.LPStr)] string szOutDirname,
													int nOutType,
													int nCompressionQuality,
													[MarshalAs(UnmanagedType.LPStr)] string ip_ops,
													out int nNumPages,
													[MarshalAs(UnmanagedType.LPStr)] StringBuilder sbOutFileBuf,
													int nOutFileBufLen,
													int nNameType);

		/// <summary>
		/// Resolved from System32 only. SetLastError lets Marshal.GetLastWin32Error report a
		/// failure. A return of zero means failure, and a value above cchBuffer is the buffer size
		/// needed. cchBuffer counts characters, matching the StringBuilder capacity.
		/// </summary>
		[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
		private static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
													[MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszShortPath,
													uint cchBuffer);

		#endregion
		#region Event Methods

		/// <summary>
		/// The caller invokes this method to invoke the batch loading event.
		/// </summary>
		/// <param name="jobName">The job name.</param>
		/// <param name="batchName">The batch name.</param>
		/// <param name="images">The images number to be loaded.</param>
		internal void OnBatchLoading(string jobName, string batchName, int images)
		{
			if (BatchLoading != null)
			{
				BatchLoading(this, new BatchLoadingEventArgs(jobName, batchName, images));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch closing event.
		/// </summary>
		/// <param name="jobName">The job name.</param>
		/// <param name="batchName">The batch name.</param>
		/// <param name="images">The images number to be cleared up.</param>
		internal void OnBatchClosing(string jobName, string batchName, int images)
		{
			if (BatchClosing != null)
			{
				BatchClosing(this, new BatchClosingEventArgs(jobName, batchName, images));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch closed event.
		/// </summary>
		/// <param name="e">The batch closed event arguments.</param>
		internal void OnBatchClosed(BatchClosedEventArgs e)
		{
			if (BatchClosed != null)
			{
				BatchClosed(this, e);
			}
		}

		/// <summary>
		///  The caller invokes this method to invoke the batch loaded event
		/// </summary>
		internal void OnBatchLoaded()
		{
			// The autosave page counter restarts at zero for every loaded batch, whether or not
			// anyone subscribes.
			m_CounterForAutoSaveBatchPerScanningPages = 0;
			if (BatchLoaded != null)
			{
				BatchLoaded(this, new EventArgs());
			}
		}

		internal void OnDocumentThumbnailImagesLoaded(string jobName, string batchName)
		{
			if (DocumentThumbnailImagesLoaded != null)
			{
				DocumentThumbnailImagesLoaded(this, new DocumentThumbnailImagesLoadedSavedEventArgs(jobName, batchName));
			}
		}
		internal void OnDocumentThumbnailImagesSaved(string jobName, string batchName)
		{
			if (DocumentThumbnailImagesSaved != null)
			{
				DocumentThumbnailImagesSaved(this, new DocumentThumbnailImagesLoadedSavedEventArgs(jobName, batchName));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the jobs list changed event.
		/// </summary>
		/// <param name="e">The jobs list changed event arguments.</param>
		protected virtual void OnJobsListChanged(JobsListChangedEventArgs e)
		{
			if (JobsListChanged != null)
			{
				JobsListChanged(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the job templates list changed event.
		/// </summary>
		protected virtual void OnJobTemplatesListChanged()
		{
			if (JobTemplatesListChanged != null)
			{
				JobTemplatesListChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the job created event.
		/// </summary>
		/// <param name="e">The job created event arguments.</param>
		protected virtual void OnJobCreated(JobCreatedEventArgs e)
		{
			if (JobCreated != null)
			{
				JobCreated(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the job deleted event.
		/// </summary>
		/// <param name="e">The job deleted event arguments.</param>
		protected virtual void OnJobDeleted(JobDeletedEventArgs e)
		{
			if (JobDeleted != null)
			{
				JobDeleted(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current job changed event.
		/// </summary>
		/// <param name="updateChildren">Indicates if the other events are fired too.</param>
		protected virtual void OnCurrentJobChanged(bool updateChildren)
		{
			// Connectors are refreshed before handlers run, even when none are subscribed.
			KCECRegManager.Instance.RefreshConnectors();
			if (CurrentJobChanged != null)
			{
				CurrentJobChanged(this, EventArgs.Empty);
			}
			if (updateChildren)
			{
				OnNextBatchNameChanged();
				OnCurrentReleaseScriptChanged();
				OnIndexFieldsListChanged();
				OnCurrentIndexFieldChanged();
				OnCurrentJobSettingsChanged();
				// The batches list goes out before OnCurrentBatchChanged, which then raises its
				// own child events.
				OnBatchesListChanged(new BatchesListChangedEventArgs(GetAllBatchHeaders(this._jobs)));
				OnCurrentBatchChanged(true);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current job closing event.
		/// </summary>
		protected virtual void OnCurrentJobClosing()
		{
			if (CurrentJobClosing != null)
			{
				CurrentJobClosing(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the next batch name changed event.
		/// </summary>
		protected virtual void OnNextBatchNameChanged()
		{
			if (NextBatchNameChanged != null)
			{
				NextBatchNameChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current scanning document number event.
		/// </summary>
		protected virtual void OnScanningDocumentNumberChanged()
		{
			if (ScanningDocumentNumberChanged != null)
			{
				ScanningDocumentNumberChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current release script changed event.
		/// </summary>
		protected virtual void OnCurrentReleaseScriptChanged()
		{
			if (CurrentReleaseScriptChanged != null)
			{
				CurrentReleaseScriptChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the index fields list changed event.
		/// </summary>
		protected virtual void OnIndexFieldsListChanged()
		{
			if (IndexFieldsListChanged != null)
			{
				IndexFieldsListChanged(this, EventArgs.Empty);
			}
			// Any change to the index field list wipes undo/redo history, even with no
			// subscribers.
			UndoRedoManager.GetInstance().Clear();
		}

		/// <summary>
		/// The caller invokes this method to invoke the current index field changed event.
		/// </summary>
		protected virtual void OnCurrentIndexFieldChanged()
		{
			if (CurrentIndexFieldChanged != null)
			{
				// The default value mask is updated only when a handler is subscribed.
				if (CurrentJob != null && CurrentJob.CurrentIndexField != null)
				{
					SetCurrentIndexFieldDefaultValueMask(CurrentJob.CurrentIndexField.FieldType);
				}
				CurrentIndexFieldChanged(this, EventArgs.Empty);
			}

			// Always followed by a settings event of type CurrentIndexChanged, subscribed or not.
			OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.CurrentIndexChanged);
		}

		/// <summary>
		/// The caller invokes this method to invoke the current index field settings changed event.
		/// </summary>
		protected virtual void OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType changedType)
		{
			//clear default value in document.
			if ((changedType == IndexFieldSettingChangedType.DefaultValue) && (CurrentBatch != null))
			{
				// A changed default value clears the auto index values of every document in the
				// current batch.
				foreach (DiskDocument doc in CurrentBatch.Documents)
				{
					doc.ClearAutoIndexValues();
				}
			}
			//Always true
			if (CurrentIndexField != null)
			{
				CurrentIndexField.StickyEnabled = true;
			}

			if (CurrentIndexFieldSettingsChanged != null)
			{
				CurrentIndexFieldSettingsChanged(this, new IndexFieldSettingChangedEventArgs(changedType));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current job settings changed.
		/// </summary>
		protected virtual void OnCurrentJobSettingsChanged()
		{
			if (CurrentJobSettingsChanged != null)
			{
				CurrentJobSettingsChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batches list changed event.
		/// </summary>
		/// <param name="e">The batches list changed event arguments.</param>
		protected virtual void OnBatchesListChanged(BatchesListChangedEventArgs e)
		{
			if (BatchesListChanged != null)
			{
				BatchesListChanged(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch created event.
		/// </summary>
		/// <param name="e">The batch created event arguments.</param>
		protected virtual void OnBatchCreated(BatchCreatedEventArgs e)
		{
			if (BatchCreated != null)
			{
				BatchCreated(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the Batches refreshed event.
		/// </summary>
		/// <param name="e">The batches refreshed event arguments.</param>
		protected virtual void OnBatchesRefreshed(BatchesRefreshedEventArgs e)
		{
			if (BatchesRefreshed != null)
			{
				BatchesRefreshed(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch deleted event.
		/// </summary>
		/// <param name="e">The batch deleted event arguments.</param>
		protected virtual void OnBatchDeleted(BatchDeletedEventArgs e)
		{
			if (BatchDeleted != null)
			{
				BatchDeleted(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch renamed event.
		/// </summary>
		/// <param name="e">The batch renamed event arguments.</param>
		protected virtual void OnBatchRenamed(BatchRenamedEventArgs e)
		{
			if (BatchRenamed != null)
			{
				BatchRenamed(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch status changed event.
		/// </summary>
		/// <param name="e">The batch status changed event arguments.</param>
		internal virtual void OnBatchStatusChanged(BatchStatusChangedEventArgs e)
		{
			if (BatchStatusChanged != null)
			{
				BatchStatusChanged(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current batch closing event.
		/// </summary>
		protected virtual void OnCurrentBatchClosing()
		{
			if (CurrentBatchClosing != null)
			{
				// These settings are reset only when a closing handler is subscribed. With none,
				// they keep their values.
				EScanSettingsManager.ClearLastPageScanned();
				EScanSettingsManager.SetValue(ScanSettingsID.CaptureMode, null);
				ECorrectionsManager.SetValue(CorrectionsSettingsID.Corrections, null);
				CurrentBatchClosing(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current batch changed event.
		/// </summary>
		/// <param name="updateChildren">Indicates if the other events are fired too.</param>
		protected virtual void OnCurrentBatchChanged(bool updateChildren)
		{
			KCECRegManager.Instance.RefreshConnectors();
			// The target page check runs before handlers see the change.
			Vrs_ChecktoUpdateTargetPage();
			if (CurrentBatchChanged != null)
			{
				CurrentBatchChanged(this, EventArgs.Empty);
			}
			if (updateChildren)
			{
				// The count events go out before the current document event, which in turn raises
				// the index value and page events.
				OnBatchDocumentCountChanged();
				OnBatchPageCountChanged();
				OnBatchSelectedDocumentCountChanged();
				OnBatchSelectedPageCountChanged();
				OnCurrentDocumentChanged(true, new CurrentDocumentChangedEventArgs(null, CurrentDocument));
				OnScanningDocumentNumberChanged();
			}

			if (CurrentBatchChangeCompleted != null)
			{
				// This event must be occurred at the last one so that
				// all the stuff relying on ThumbDbManager has been able to finish.
				CurrentBatchChangeCompleted(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch documents count changed event.
		/// </summary>
		protected virtual void OnBatchDocumentCountChanged()
		{
			if (BatchDocumentCountChanged != null && CurrentBatch != null)
			{
				// The visual range is corrected before the count goes out, and only when a handler
				// and a current batch exist.
				ThumbDbManager.Instance.CorrectVisualRange();
				BatchDocumentCountChanged(this, new BatchDocumentCountChangedEventArgs(CurrentBatch.DocumentCount));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch pages count changed event.
		/// </summary>
		protected virtual void OnBatchPageCountChanged()
		{
			if (BatchPageCountChanged != null && CurrentBatch != null)
			{
				// The invalid image count is refreshed before the page count is reported.
				CurrentBatch.RefreshInvalidImageCount();
				BatchPageCountChanged(this, new BatchPageCountChangedEventArgs(CurrentBatch.PageCount));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch selected documents count changed event.
		/// </summary>
		protected virtual void OnBatchSelectedDocumentCountChanged()
		{
			if (BatchSelectedDocumentCountChanged != null && CurrentBatch != null)
			{
				BatchSelectedDocumentCountChanged(this, new BatchDocumentCountChangedEventArgs(CurrentBatch.SelectedDocumentCount));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the batch selected pages count changed event.
		/// </summary>
		protected virtual void OnBatchSelectedPageCountChanged()
		{
			if (BatchSelectedPageCountChanged != null && CurrentBatch != null)
			{
				BatchSelectedPageCountChanged(this, new BatchPageCountChangedEventArgs(CurrentBatch.SelectedPageCount));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current document changed event.
		/// </summary>
		/// <param name="updateChildren">Indicates if the other events are fired too.</param>
		/// <param name="e">The current document changed event arguments.</param>
		protected virtual void OnCurrentDocumentChanged(bool updateChildren, CurrentDocumentChangedEventArgs e)
		{
			if (CurrentDocumentChanged != null)
			{
				CurrentDocumentChanged(this, e);
			}
			if (updateChildren)
			{
				OnIndexValueChanged(Guid.Empty);
				OnCurrentPageChanged();
			}
		}


		/// <summary>
		/// The caller invokes this method to invoke the current index value changed event.
		/// </summary>
		/// <param name="indexFieldID">The changed index field id.</param>
		protected virtual void OnIndexValueChanged(Guid indexFieldID)
		{
			if (IndexValueChanged != null)
			{
				IndexValueChanged(this, new IndexValueChangedEventArgs(indexFieldID));
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the documents changed event.
		/// </summary>
		/// <param name="e">The documents changed event arguments.</param>
		protected virtual void OnDocumentsChanged(DocumentsChangedEventArgs e)
		{
			if (CurrentDocument != null)
			{
				// Cached values are dropped first. Sticky values are recalculated for every index
				// field only when the event names at least one document, and CurrentJob is assumed
				// to be set whenever CurrentDocument is.
				CurrentDocument.ClearCachedValues();
				if (e.DocumentNumbers.Count > 0)
				{
					foreach (IndexField field in CurrentJob.IndexFields)
					{
						CalculateStickyValue(CurrentDocument, field);
					}
				}
				CurrentDocument.SetAllAutoIndexValues();
			}
			if (DocumentsChanged != null)
			{
				DocumentsChanged(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the documents created event.
		/// </summary>
		/// <param name="e">The documents created event arguments.</param>
		protected virtual void OnDocumentsCreated(DocumentsCreatedEventArgs e)
		{
			if (DocumentsCreated != null)
			{
				DocumentsCreated(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the documents deleted event.
		/// </summary>
		/// <param name="e">The documents deleted event arguments.</param>
		protected virtual void OnDocumentsDeleted(DocumentsDeletedEventArgs e)
		{
			if (DocumentsDeleted != null)
			{
				DocumentsDeleted(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the documents unselected event.
		/// </summary>
		/// <param name="e">The documents unselected event arguments.</param>
		protected virtual void OnDocumentsUnselected(DocumentsUnselectedEventArgs e)
		{
			if (DocumentsUnselected != null)
			{
				DocumentsUnselected(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the documents selected event.
		/// </summary>
		/// <param name="e">The documents selected event arguments.</param>
		protected virtual void OnDocumentsSelected(DocumentsSelectedEventArgs e)
		{
			if (DocumentsSelected != null)
			{
				DocumentsSelected(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the current page changed event.
		/// </summary>
		protected virtual void OnCurrentPageChanged()
		{
			Vrs_ChecktoUpdateTargetPage();
			if (CurrentPageChanged != null)
			{
				CurrentPageChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the pages changed event.
		/// </summary>
		/// <param name="e">The pages changed event arguments.</param>
		protected virtual void OnPagesChanged(PagesChangedEventArgs e)
		{
			Vrs_ChecktoUpdateTargetPage();
			if (PagesChanged != null)
			{
				PagesChanged(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the pages deleted event.
		/// </summary>
		/// <param name="e">The pages deleted event arguments.</param>
		protected virtual void OnPagesDeleted(PagesDeletedEventArgs e)
		{
			if (PagesDeleted != null)
			{
				PagesDeleted(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the image updated event.
		/// </summary>
		/// <param name="e">The image updated event arguments.</param>
		protected virtual void OnImageUpdated(JobImageUpdatedEventArgs e)
		{
			// The thumbnail is refreshed before handlers run, even with none subscribed.
			RefreshPageThumbnail(e.PageID);
			if (ImageUpdated != null)
			{
				ImageUpdated(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the page created event.
		/// </summary>
		/// <param name="e">The page created event arguments</param>
		protected virtual void OnPageCreated(PageCreatedEventArgs e)
		{
			//Refresh for validation
			if ((CurrentDocument != null))
			{
				CurrentDocument.SetAllAutoIndexValues(false);
			}
			if (PageCreated != null)
			{
				PageCreated(this, e);
			}
			// The thumbnail read for the event is not kept with the page once the event is over.
			e.Page.Page.ThumbnailImage.ReleaseBitmap();
		}

		/// <summary>
		/// The caller invokes this method to invoke the page unselected event.
		/// </summary>
		/// <param name="e">The page unselected event arguments</param>
		protected virtual void OnPagesUnselected(PagesUnselectedEventArgs e)
		{
			if (PagesUnselected != null)
			{
				PagesUnselected(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the page selected event.
		/// </summary>
		/// <param name="e">The page selected event arguments.</param>
		protected virtual void OnPagesSelected(PagesSelectedEventArgs e)
		{
			if (PagesSelected != null)
			{
				PagesSelected(this, e);
			}
		}

		/// <summary>
		/// The caller invokes this method to invoke the ValidationScriptsChanged event.
		/// </summary>
		protected virtual void OnValidationScriptsChanged()
		{
			if (ValidationScriptsChanged != null)
			{
				ValidationScriptsChanged(this, EventArgs.Empty);
			}
		}

		#endregion
		#region Public Methods

		public BatchHeader ProcessBatchWorkflow()
		{
			BatchHeader ret = null;

			if (CurrentBatch == null)
			{
				return ret;
			}

			// Job name and path are captured before CloseBatch closes the current batch.
			string jobName = CurrentBatch.OfJob.Name;
			string batchPath = CurrentBatch.BatchPath;

			//Before we process the current batch, first close all the clients
			CloseBatch(true, true, false,false);

			// The session's last-opened batch is cleared and saved so it no longer names the batch
			// handed to the workflow.
			CurrentJob.Session.LastBatchOpened = String.Empty;
			CurrentJob.SaveJobSession(CurrentJob.Name);

			ret = BatchWorkflowClient.ProcessBatch(jobName, batchPath);
			return ret;
		}

		public BatchHeader ProcessBatchWorkflow(string jobName, string batchPath)
		{
			BatchHeader ret = null;
			DiskJob job = GetJob(jobName, false);
			ret = BatchWorkflowClient.ProcessBatch(jobName, batchPath);
			// The session entry is cleared only when it names the batch the workflow returned. A
			// null result leaves it unchanged.
			if (ret != null && job.Session.LastBatchOpened.Equals(ret.BatchName))
			{
				job.Session.LastBatchOpened = String.Empty;
				job.SaveJobSession(job.Name);
			}
			return ret;
		}

		public BatchHeader ProcessBatch(string jobName, string batchName)
		{
			BatchHeader ret = null;

			// The batch is closed, with saving, only if it is the open one. Other batches go to
			// the workflow directly.
			if (CurrentBatch != null &&
			   CurrentBatch.OfJob.Name.Equals(jobName) &&
			   CurrentBatch.Name.Equals(batchName))
			{
				CloseBatch(true, true, false,false);
			}

			DiskJob job = GetJob(jobName, false);
			string path = Galtarix.Eclipse.EclipseStorage.Shared.Paths.GetBatchPath(job.JobBatchesPath(), batchName);
			ret = BatchWorkflowClient.ProcessBatch(jobName, path);

			if (job.Session.LastBatchOpened.Equals(batchName))
			{
				job.Session.LastBatchOpened = String.Empty;
				job.SaveJobSession(job.Name);
			}

			// ignoreSave is true, so the returned header replaces the in-memory header without
			// being written, and a status event is raised.
			SaveBatchHeader(jobName, batchName, ret, true);
			return ret;
		}

		public void SuspendBatchWorkflow()
		{
			if (CurrentBatch == null)
			{
				return;
			}
			CloseBatch(true, true, false, false);
			CurrentJob.Session.LastBatchOpened = String.Empty;
			CurrentJob.SaveJobSession(CurrentJob.Name);
		}

		/// <summary>
		/// Get the next batch using workflow.
		/// </summary>
		/// <returns></returns>
		public BatchHeader NextBatchWorkflow(FindNextBatchOptions opts)
		{
			return BatchWorkflowClient.NextBatch(opts);
		}


		/// <summary>
		/// Get all the batch headers of the passed jobs.
		/// </summary>
		/// <param name="jobs">The batch headers to get</param>
		/// <returns>A dictionary mapping the job name to batch headers</returns>
		private Dictionary<string, List<BatchHeader>> GetAllBatchHeaders(List<DiskJob> jobs)
		{
			Dictionary<string, List<BatchHeader>> d = new Dictionary<string, List<BatchHeader>>();

			foreach (DiskJob job in jobs)
			{
				try
				{
					// A second job with the same name makes Add throw, which goes to the catch
					// below.
					d.Add(job.Name, new List<BatchHeader>());

					foreach (DiskBatch batch in job.Batches)
					{
						d[job.Name].Add(batch.Header);
					}
				}
				catch
				{
					// Failures are swallowed only while IsCurrentJobOrBatchInvalid is set. A job
					// whose entry was already added keeps whatever headers were read before the
					// failure.
					if (IsCurrentJobOrBatchInvalid)
					{
						continue;
					}
					throw;
				}
			}

			return d;
		}


		/// <summary>
		/// Updates the header of a batch
		/// </summary>
		/// <param name="jobName">The name of the job containing the batch to modify</param>
		/// <param name="batchName">The name of the batch to modify</param>
		public void SaveBatchHeader(string jobName, string batchName, BatchHeader newHeader, bool ignoreSave)
		{
			DiskJob job = GetJob(jobName, false);

			if (job != null)
			{
				DiskBatch batch = job.GetBatch(batchName);

				if (batch != null)
				{
					// True replaces only the in-memory header; false writes it with the default
					// transaction info. An unknown job or batch does nothing and raises no event.
					if (!ignoreSave)
					{
						batch.SaveBatchHeader(newHeader, Galtarix.Eclipse.DataContract.TransactionInfo.Default);
					}
					else
					{
						batch.Header = newHeader;
					}

					OnBatchStatusChanged(new BatchStatusChangedEventArgs(batch));
				}
			}
		}

		private BatchHeader GetBatchHeader(string jobName, string batchName)
		{
			DiskJob job = GetJob(jobName, false);

			if (job != null && job.GetBatch(batchName) != null)
			{
				return job.GetBatch(batchName).Header;
			}

			return null;
		}

		private void RefreshBatchesList(bool updateCurrentBatch)
		{
			// Open current batch in case each job's latest open batch is invalid (batch might have been removed)

			if (_currentJob == null)
				return;

			UpdateBatchList();

			// Acts only when the current batch vanished from the list and another batch exists.
			// With an empty list the stale current batch is kept.
			if (updateCurrentBatch && CurrentBatch != null && !IsExistedBatch(CurrentBatch) && BatchesList.Count > 0)
			{
				// The job's own OpenBatch is called, so the close, settings reload and
				// CanOpenBatch check of the manager's OpenBatch are not run here.
				CurrentJob.OpenBatch(BatchesList[0].Name);
				OnCurrentBatchChanged(true);
			}
		}

		private void UpdateBatchList()
		{
			// The refreshed event is raised while m_JobsListLock is still held, so its handlers
			// run under the lock.
			lock (m_JobsListLock)
			{
				List<DiskBatch> allDiskBatchesList = new List<DiskBatch>();
				Dictionary<string, List<string>> allDiskSessionBatchNamesDict =
					new Dictionary<string, List<string>>();
				foreach (DiskJob job in _jobs)
				{
					List<string> availableBatchSessionNames;
					List<DiskBatch> availableBatches;
					job.UpdateBatchList(out availableBatches, out availableBatchSessionNames);
					// Add throws if two jobs share a name.
					allDiskSessionBatchNamesDict.Add(job.Name, availableBatchSessionNames);
					allDiskBatchesList.AddRange(availableBatches);
				}
				OnBatchesRefreshed(new BatchesRefreshedEventArgs(allDiskBatchesList, allDiskSessionBatchNamesDict));
			}

		}

		private bool IsExistedBatch(DiskBatch CurrentBatch)
		{
			foreach (DiskBatch Batch in BatchesList)
			{
				// Batches are matched by name only, using ordinal, case-sensitive comparison.
				if (Batch.Name == CurrentBatch.Name)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets a new name of the next batch.
		/// </summary>
		/// <param name="batchName">The name of the next batch.</param>
		/// <param name="autoName">Auto naming based on user script</param>
		public void SetNextBatch(string batchName, bool autoName)
		{
			// If there's no job opened, skip calling.
			if (CurrentJob == null)
				return;

			batchName = batchName.Trim();

			IJobBatchManager batchManager =
				Storage.GetBatch(StorageMode.Disk);

			// Validation runs even when the name is unchanged.
			batchManager.ValidateBatchName(_currentJob.Name, _currentJob.JobBatchesPath(), batchName);

			// An unchanged name leads to no save and no event.
			if (batchName.Equals(CurrentJob.Header.NextBatchName) == false)
			{
				CurrentJob.Header.NextBatchName = batchName;

				// Don't save the job here if we're in MBS mode and autonaming.  We don't want to save the batch name in
				// the case of autonaming because it will be overwritten as the user changes different fields.
				if (Storage.AppMode == AppMode.Desktop || !autoName)
				{
					CurrentJob.IsChanged = true;
				}

				// Only desktop mode saves at once. In other modes the job is at most marked
				// changed here.
				if (Storage.AppMode == AppMode.Desktop)
				{
					SaveCurrentJob();
				}

				OnNextBatchNameChanged();
			}
		}

		/// <summary>
		/// Opens the batch.
		/// </summary>
		/// <param name="batchName">The name of the batch.</param>
		public void OpenBatch(String batchName)
		{
			// Opens without cleaning up earlier temporary imported pages.
			OpenBatch(batchName, false);
		}

		/// <summary>
		/// Opens the batch.
		/// </summary>
		/// <param name="batchName">The name of the batch.</param>
		/// <param name="cleanup">A flag indicates if cleanup previous temporary imported pages.</param>
		public void OpenBatch(String batchName, bool cleanup)
		{
			batchName = batchName.Trim();
			OpenBatch(batchName, cleanup, true);
		}

		private void OpenBatch(String batchName, bool cleanup, bool sendUpdates)
		{
			batchName = batchName.Trim();
			if (_currentJob == null)
			{
				return;
			}
			// The field is read again once the lock is held. If another thread cleared the current
			// job while this one waited, the method returns instead of opening a batch on nothing.
			lock (_currentJob)
			{
				if (_currentJob == null)
				{
					return;
				}
				// Only a different batch name closes the open batch first. Reopening the batch
				// that is already open skips the close and its save.
				if (_currentJob.CurrentBatch != null && _currentJob.CurrentBatch.Name != batchName)
				{
					//Before open another batch, close previous batch first
					CloseBatch(true, true, false,false);
				}
				this.EScanSettingsManager.LastBarcodeDetectedForSeparation = String.Empty;

				BatchHeader header = GetBatchHeader(_currentJob.Name, batchName);

				// An unknown, non-empty name refreshes the batch list without switching batches,
				// then throws BatchNotFound. An empty name skips this check and carries on.
				if (header == null && !String.IsNullOrEmpty(batchName))
				{
					//Refresh batch list while batch doesn't exist, it's may be removed.
					RefreshBatchesList(false);
					Dictionary<BatchExceptionParamEnum, object> parameters = new Dictionary<BatchExceptionParamEnum, object>();
					parameters.Add(BatchExceptionParamEnum.BatchName, batchName);
					parameters.Add(BatchExceptionParamEnum.JobName, _currentJob.Name);
					throw ExceptionFactory.CreateException(BatchExceptionEnum.BatchNotFound, parameters);
				}

				// The current batch should be refreshed so as to get the latest configuration.
				ReloadCurrentJobSettings(false);

				// When CanOpenBatch refuses, the method returns silently. By then the barcode
				// reset and the settings reload have already happened.
				if (!CanOpenBatch(_currentJob.Name, batchName))
				{
					return;
				}
				if (EScanSettingsManager != null)
					EScanSettingsManager.RefreshScanProfilesList();

				_currentJob.OpenBatch(batchName, cleanup);

				//Remove the unavailable values in batch when new batch is opened.
				this.RemoveUnusedIndexValues();

				if (sendUpdates)
				{
					OnCurrentBatchChanged(true);
				}
				// The status event is raised even when sendUpdates is false, as long as the job
				// ended up with a current batch.
				if (_currentJob.CurrentBatch != null)
				{
					OnBatchStatusChanged(new BatchStatusChangedEventArgs(_currentJob.CurrentBatch));
				}
			}


		}

		public void CloseBatch(bool sendUpdates, bool saveChanges, bool resetCurrentInfo, bool bKeepLocked)
		{
			if (_currentJob == null || _currentJob.CurrentBatch == null)
				return;

			// Unused index values are dropped and the rest recalculated before the closing event,
			// so closing listeners see the final values.
			this.RemoveUnusedIndexValues();
			// Make sure index fields will be calculated before closing
			this.SetAllIndexValues();

			OnCurrentBatchClosing();

			// Undo history and clipboard content go with the batch. The content is handed to the
			// cleanup before the clipboard is set to null.
			_undoRedoManager.Clear();
			CleanupClipboardContent(_clipboardManager.Get());

			_clipboardManager.Set(null, true);

			// The job session is saved while the batch is still the job's current batch, before
			// the job closes it.
			_currentJob.SaveJobSession(_currentJob.Name);
			_currentJob.CloseBatch(saveChanges, resetCurrentInfo, bKeepLocked);

			// With sendUpdates false the caller has to raise the change events itself. Rename
			// passes false and relies on its reopen to raise them.
			if (sendUpdates)
			{
				OnCurrentBatchChanged(true);
			}

			// Force the GC to run after closing the batch to de-allocate any resources used by the batch.
			// This helps when the XDocument is de-allocated, but the underlying xerces objects haven't been
			// cleaned up by the garbage collector.
			RunGC();
		}

        public void RenameBatch(string currentBatchName, string newBatchName)
        {
            Rename(currentBatchName, newBatchName);
        }

        private void Rename(string currentBatchName, string newBatchName)
        {
            if (_currentJob == null)
                return;

            currentBatchName = currentBatchName.Trim();
            newBatchName = newBatchName.Trim();

            // Names are compared after trimming, so renaming " B1" to "B1" does nothing.
            if (currentBatchName == newBatchName)
                return;

            // An empty openBatchName means nothing needs reopening. It is set only when the batch
            // being renamed is the open one.
            string openBatchName = string.Empty;

            // rename the batch
            if (_currentJob.CurrentBatch != null &&
                _currentJob.CurrentBatch.Name == currentBatchName)
            {
                // close the current batch
                CloseBatch(false, true, false, false);
                openBatchName = currentBatchName;
            }
            try
            {
                // The headers are cloned on each side of the rename so the event carries the old
                // and new states as separate objects. If no batch has the old name, this line
                // throws and the finally block still reopens it under that name.
                var oldBatchHeader = _currentJob.GetBatch(currentBatchName).Header.Clone();
                _currentJob.RenameBatch(currentBatchName, newBatchName);
                var newBatchHeader = _currentJob.GetBatch(newBatchName).Header.Clone();
                OnBatchRenamed(new BatchRenamedEventArgs(oldBatchHeader, newBatchHeader));

                // Switched to the new name only after the rename succeeded. If the rename throws,
                // the finally block reopens the batch under its old name.
                if (string.Empty != openBatchName)
                    openBatchName = newBatchName;
            }
            finally
            {
                // re-open the renamed batch if possible
                if (string.Empty != openBatchName)
                    OpenBatch(openBatchName);
            }
        }

		public void NewBatch(bool requestOpen)
		{
			// Settings are reloaded before NextBatchName is read. The last argument is false only
			// in Export working mode.
			ReloadCurrentJobSettings(false);
			NewBatch(NextBatchName, requestOpen, EclipseViewersManager.GetInstance().WorkingMode != EclipseWorkingMode.Export);
		}

		public void NewBatch(string jobName, string batchName)
		{
			DiskJob job = GetJobForOpen(jobName);
			if (job == null)
			{
				throw ExceptionFactory.CreateException(JobExceptionEnum.JobNotExistsOrNoAccess, new Dictionary<JobExceptionParamEnum, object>() { { JobExceptionParamEnum.JobName, jobName } });
			}

			// Null and empty names are refused, but a whitespace-only name passes this check and
			// becomes empty after trimming.
			if (string.IsNullOrEmpty(batchName))
			{
				throw ExceptionFactory.CreateException(BatchExceptionEnum.CannotCreateNullBatch);
			}

			batchName = batchName.Trim();

			DiskBatch batch;
			try
			{
				batch = job.NewBatch(batchName);
			}
			catch (EclipseCommonException e)
			{
				if (e.ErrorCode == (int)BatchExceptionEnum.BatchAlreadyExists ||
				   e.ErrorCode == (int)BatchExceptionEnum.BatchCounterAlreadyXhausted)
				{

					batch = job.AppendNewBatch();
				}
				else
				{
					throw e;
				}
			}


			// Unlike the private overload, this one neither opens the new batch nor advances the
			// next batch name.
			OnBatchCreated(new BatchCreatedEventArgs(batch));
		}


		private void NewBatch(string batchName, bool requestOpen, bool requestRefresh)
		{
			// Only null is refused here; an empty or whitespace-only name reaches the job's
			// NewBatch.
			if (batchName == null)
			{
				throw ExceptionFactory.CreateException(BatchExceptionEnum.CannotCreateNullBatch);
			}

			batchName = batchName.Trim();

			DiskBatch batch;
			// An existing name or an exhausted counter falls back to AppendNewBatch, so the
			// created batch may not carry the requested name. Any other error is rethrown.
			try
			{
				batch = _currentJob.NewBatch(batchName);
			}
			catch (EclipseCommonException e)
			{
				if (e.ErrorCode == (int)BatchExceptionEnum.BatchAlreadyExists || 
				   e.ErrorCode == (int)BatchExceptionEnum.BatchCounterAlreadyXhausted)
				{

					batch = _currentJob.AppendNewBatch();
				}
				else
				{
					throw e;
				}
			}

			OnBatchCreated(new BatchCreatedEventArgs(batch));

			if (requestOpen)
			{

				OpenBatch(batch.Name);
			}
			// The next name is derived from the name the batch actually got, which differs from
			// batchName after the fallback above. autoName is true, so outside desktop mode the
			// job is not marked changed.
			SetNextBatch(DiskJob.IncBatchCounter(batch.Name, false), true);

			// A scanning document remembered in the session is applied again after the new batch
			// exists.
			if (!String.IsNullOrEmpty(_currentJob.Session.ScanningDocument))
			{
				SetScanningDocument(_currentJob.Session.ScanningDocument);
			}
		}

		/// <summary>
		/// Validates the new batch name.
		/// </summary>
		/// <param name="ofJob">The job owning the batch.</param>
		/// <param name="newBatchName">The new batch name.</param>
		public void ValidateBatchName(DiskJob ofJob, string newBatchName)
		{
			if (ofJob != null)
			{
				Galtarix.Eclipse.EclipseStorage.Storage.GetBatch(StorageMode.Disk).ValidateBatchName(ofJob.Name, ofJob.JobBatchesPath(), newBatchName);
			}
		}

		/// <summary>
		/// Deletes the batch.
		/// </summary>
		/// <param name="jobName">The name of the job.</param>
		/// <param name="batchName">The name of the batch.</param>
		public void DeleteBatch(string jobName, String batchName)
		{
			DiskJob job = GetJob(jobName, false);

			if (job == null)
			{
				return;
			}

			batchName = batchName.Trim();

			bool flag = false;
			// The batch counts as open only when both the job name and the batch name match. A
			// same-named batch in another job is deleted without closing the current one.
			if (_currentJob != null &&
			   _currentJob.CurrentBatchName.Equals(batchName) &&
			   _currentJob.Name.Equals(jobName))
			{
				// Closed without saving changes, since the batch is deleted next.
				flag = true;
				// close the current batch
				CloseBatch(true, false, false, false);
			}

			job.DeleteBatch(batchName);
			OnBatchDeleted(new BatchDeletedEventArgs(job.Name, batchName));

			// CurrentBatchChanged is raised a second time after the delete, so listeners see the
			// state once the batch is gone.
			if (flag)
			{
				OnCurrentBatchChanged(true);
			}

			RunGC();
		}

		public void RepairBatch(String batchName)
		{
			if (_currentJob == null)
				return;

			// With no job open nothing is repaired. The name is trimmed first.
			_currentJob.RepairBatch(batchName.Trim());
		}

		#endregion
	}
}
