using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using System.ServiceModel;
using System.Windows.Forms;

using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseScanManagement;

using Galtarix.Eclipse.CommonException;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
	public partial class JobsManager : IUndoableManager
	{
		#region Jobs

		public void SaveCurrentJobAsTemplate(string newJobName, bool overwrite)
		{
			if (_currentJob == null)
			{
				return;
			}

			// Trimmed before validation, so surrounding spaces never reach the template name.
			newJobName = newJobName.Trim();
			Storage.GetJob(StorageMode.Disk).ValidateJobName(null, newJobName, true);

			_currentJob.SaveAsTemplate(newJobName, overwrite);
			RefreshJobTemplatesList();
		}

		public void DeleteJobTemplate(string jobName)
		{
			DiskJob template = GetJobTemplate(jobName);
			if (template == null)
			{
				// A template that cannot be found is reported with the JOB_IS_NOT_OPENED code.
				throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_IS_NOT_OPENED, new Dictionary<JobExceptionParamEnum, object>() { { JobExceptionParamEnum.JobName, jobName } });
			}

			Storage.GetJob(StorageMode.Disk).DeleteJob(jobName, null, true);
			RefreshJobTemplatesList();
		}

		public void RenameCurrentJob(string newName)
		{
			if (_currentJob == null)
			{
				return;
			}

			if (newName == null)
			{
				throw ExceptionFactory.CreateException(JobExceptionEnum.INVALID_JOB_NAME);
			}

			IJobStorage storage = Storage.GetJob(StorageMode.Disk);

			newName = newName.Trim();
			storage.ValidateJobName(null, newName, false);

			DiskJob currentJob = _currentJob;
			string oldName = currentJob.Name;
			// Names are compared after trimming, so "Invoices " and "Invoices" count as the same
			// name and nothing is closed or reopened.
			if (oldName == newName)
			{
				return;
			}
			// Checked before CloseJob, so a rename that fails this check leaves the job open under
			// its old name.
			storage.VerifyRenameJob(newName, currentJob.JobBatchesPath());

			CloseJob();
			// CloseJob runs before the on-disk rename, and the rename uses the name and batches
			// path held in the local copy taken before the close.
			storage.RenameJob(currentJob.Name, currentJob.Header.JobsBatchesPath, newName);

			RefreshJobsList();

			// Listeners see the rename as the old job being deleted; OpenJob then brings the job
			// back under the new name.
			OnJobDeleted(new JobDeletedEventArgs(oldName));
			OpenJob(newName);

            // _currentJob here is the job reopened under newName, not the instance captured before
            // the close.
            if (IsReleaseScriptKCEC(_currentJob.Profile.CurrentReleaseScriptId))
            {
                KCECSetupManager.NotifyRenameEvent(_currentJob, oldName, newName);
            }
		}

		public void SetCurrentJobBatchesPath(string newPath)
		{
			if (_currentJob == null)
			{
				return;
			}

			// Raises the settings-changed event only when a job is open.
			_currentJob.SetJobsBatchesPath(newPath);

			OnCurrentJobSettingsChanged();
		}

        public void ChangeJobSettings()
        {
            OnCurrentJobSettingsChanged();
        }

		public void SaveCurrentJob()
		{
            // Does nothing when there is no current job or it is not opened.
            if (CurrentJob != null && CurrentJob.IsOpened)
            {
                KCECRegManager.Instance.RefreshConnectors();

                // Connectors are refreshed before the save. Obsolete validation scripts are
                // removed only after Save returns without throwing.
                CurrentJob.Save();

                DeleteObsoleteValidationScripts(CurrentJob);
            }
		}

		public void SaveCurrentJobSession()
		{
			if (CurrentJob != null && CurrentJob.IsOpened)
			{
				CurrentJob.SaveJobSession(CurrentJob.Name);
			}
		}

		public bool CanSaveJob(string jobName)
		{
			DiskJob job = GetJob(jobName, false);
			// A job that cannot be found is reported as not savable.
			return job != null && job.CanSave();
		}

		#endregion Jobs
		#region Batch and document playing

		#region Pages

		public static string PageNumber(int pageNumber)
		{
			return pageNumber.ToString();
		}

		public static string PageNumber(DiskPage page)
		{
			if (page != null)
			{
				return PageNumber(page.Number);
			}
			// A null page gives an empty string rather than a number.
			return string.Empty;
		}

		#endregion Pages

		/// <summary>
		/// pageNumber from 1 to PagesCount
		/// </summary>
		/// <param name="pageNumber"></param>
		public void SetCurrentPage(int pageNumber)
		{
			SetCurrent(this.CurrentDocumentNumber, pageNumber);
		}

		public void SetCurrentPage(PageID id)
		{
			SetCurrent(id.DocumentNumber, id.PageNumber);
		}

		public void SetCurrent(int documentNumber, int pageNumber)
		{
			if (CurrentBatch == null)
			{
				return;
			}

			// An unknown document or page becomes 0 instead of throwing. The page is checked
			// against the document number after that reset.
			if (!ValidateDocumentNumber(documentNumber))
			{
				documentNumber = 0;
			}

			if (!ValidatePageNumber(documentNumber, pageNumber))
			{
				pageNumber = 0;
			}

			int currentDocumentNumber = this.CurrentDocumentNumber;
			int currentPageNumber = this.CurrentPageNumber;
			string scanningDocument = this.ScanningDocument;

			CurrentBatch.SetCurrent(documentNumber, pageNumber);
			CurrentBatch.SetScanningDocument((documentNumber != 0) ? documentNumber.ToString() : string.Empty);

			// Values are compared with the snapshot taken before CurrentBatch.SetCurrent. A
			// document change raises only the document event, so its handlers must also deal with
			// the new page.
			if (currentDocumentNumber != this.CurrentDocumentNumber)
			{
				OnCurrentDocumentChanged(true, new CurrentDocumentChangedEventArgs(CurrentBatch.GetDocument(currentDocumentNumber), CurrentBatch.GetDocument(this.CurrentDocumentNumber)));
			}
			else if (currentPageNumber != this.CurrentPageNumber)
			{
				OnCurrentPageChanged();
			}

			if (!scanningDocument.Equals(this.ScanningDocument))
			{
				OnScanningDocumentNumberChanged();
			}
		}

		private bool ValidatePageNumber(int documentNumber, int pageNumber)
		{
			if (CurrentBatch == null)
			{
				return false;
			}

			DiskDocument doc = CurrentBatch.GetDocument(documentNumber);
			if (doc == null)
			{
				return false;
			}

			if (doc.GetPage(pageNumber) == null)
			{
				return false;
			}

			return true;
		}

		private bool ValidateDocumentNumber(int documentNumber)
		{
			if (CurrentBatch == null)
			{
				return false;
			}

			DiskDocument doc = CurrentBatch.GetDocument(documentNumber);
			if (doc == null)
			{
				return false;
			}

			return true;
		}

		#region Pages autoselection

		/// <summary>
		/// Select pages
		/// </summary>
		/// <param name="pages"></param>
		public void SelectPages(SortedList<int, List<int>> pages)
		{
			if (CurrentBatch != null)
			{
				// Any selected documents are cleared before pages are selected. With an empty list
				// this still clears them, but no event is raised.
				UnselectDocuments(CurrentBatch.SelectedDocuments());
				CurrentBatch.SelectPages(pages, true);

				if (pages.Count > 0)
				{
					OnPagesSelected(new PagesSelectedEventArgs(pages));
					OnBatchSelectedPageCountChanged();
				}
			}
		}

		public void UnselectPages(SortedList<int, List<int>> pages)
		{
			if (CurrentBatch != null)
			{
				CurrentBatch.SelectPages(pages, false);

				if (pages.Count > 0)
				{
					OnPagesUnselected(new PagesUnselectedEventArgs(pages));
					OnBatchSelectedPageCountChanged();
				}
			}
		}

		public SortedList<int, List<int>> SelectedPages()
		{
			if (CurrentBatch != null)
			{
				return CurrentBatch.SelectedPages();
			}

			return new SortedList<int, List<int>>();
		}

		public SortedList<int, List<int>> SelectedSheets()
		{
			if (CurrentBatch != null)
			{
				return CurrentBatch.SelectedSheets();
			}

			return new SortedList<int, List<int>>();
		}
		#endregion Pages autoselection

		#region Delete actions

		public void DeleteSelectedPages()
		{
			if (CurrentBatch != null)
			{
				DeletePages(CurrentBatch.SelectedPages(), true, true);
			}
		}

		/// <summary>
		/// Delete selected pages
		/// </summary>
		private DeletePagesAction DeletePages(SortedList<int, List<int>> pageIDs, bool? addToUndoList, bool isManualDelete)
		{
			DiskBatch batch = CurrentBatch;

			if (batch == null
				|| pageIDs.Count == 0)
			{
				return null;
			}

			// addToUndoList has three states. True snapshots the batch, cancels any cut and adds
			// the action to the undo list. Null snapshots and returns the action without adding
			// it. False takes no snapshot and returns null.
			BatchState batchState = !addToUndoList.HasValue || addToUndoList.Value ? new BatchState(batch) : null;

			if (addToUndoList.HasValue && addToUndoList.Value)
			{
				CancelCut();
			}

			SortedList<int, List<DiskPage>> deleted = batch.DeletePages(pageIDs, isManualDelete);
			DeletePagesAction action = null;

			if (0 < deleted.Count)
			{
				int currentDocumentNumber = this.CurrentDocumentNumber;
				// The test uses the requested IDs, not the deleted ones. SetCurrentPage(0) keeps
				// the current document and clears only the page.
				if (pageIDs.ContainsKey(currentDocumentNumber) && pageIDs[currentDocumentNumber].Contains(this.CurrentPageNumber))
				{
					SetCurrentPage(0);
				}

				OnPagesDeleted(new PagesDeletedEventArgs(pageIDs));
				OnDocumentsChanged(new DocumentsChangedEventArgs(deleted.Keys));
				OnBatchPageCountChanged();
				OnBatchSelectedPageCountChanged();
			}

			if (addToUndoList.HasValue && !addToUndoList.Value)
			{
				return null;
			}

			action = new DeletePagesAction(batchState, deleted, pageIDs, _viewersManager.GetCurrentViewerState());

			if (addToUndoList.HasValue)
			{
				_undoRedoManager.Add(this, action);
			}

			return action;
		}

		/// <summary>
		/// Cancel deleting pages
		/// </summary>
		/// <param name="pages"></param>
		/// <param name="isManuallyDelete"></param>
		private void UndeletePages(SortedList<int, List<DiskPage>> pages, bool isManuallyDelete)
		{
			DiskBatch batch = CurrentBatch;
			if (batch == null)
			{
				return;
			}

			List<int> affectedDocumentsNumbers = batch.UndeletePages(pages, isManuallyDelete);
			if (0 < affectedDocumentsNumbers.Count)
			{
				OnDocumentsChanged(new DocumentsChangedEventArgs(affectedDocumentsNumbers));
				OnBatchPageCountChanged();
				OnBatchSelectedPageCountChanged();
			}
		}

		#region AutoDeleter

		/// <summary>
		/// Delete end of current document from current page
		/// </summary>
		public void DeleteEndOfCurrentDocument(int fromPageNumber)
		{
			DiskDocument currentDocument = this.CurrentDocument;
			if (currentDocument == null)
			{
				return;
			}

			SortedList<int, List<int>> pages = new SortedList<int, List<int>>();
			pages.Add(currentDocument.Number, new List<int>());

			pages[currentDocument.Number].Add(fromPageNumber);
			DeleteEndOfDocuments(pages);
		}

		/// <summary>
		/// Delete end of documents from pages
		/// </summary>
		public void DeleteEndOfDocuments()
		{
			DiskBatch batch = CurrentBatch;
			if (batch == null)
			{
				return;
			}

			DeleteEndOfDocuments(batch.SelectedPages());
		}

		/// <summary>
		/// Delete end of documents
		/// </summary>
		/// <param name="pages">key: document number, value.key page number</param>
		private void DeleteEndOfDocuments(SortedList<int, List<int>> pages)
		{
			DiskBatch batch = CurrentBatch;
			if (batch == null)
			{
				return;
			}

			SortedList<int, List<int>> pageIDs = new SortedList<int, List<int>>();
			foreach (KeyValuePair<int, List<int>> doc in pages)
			{
				int documentNumber = doc.Key;
				if (doc.Value.Count == 0)
				{
					continue;
				}

				int fromPage = doc.Value[0];
				DiskDocument currentDocument = batch.GetDocument(documentNumber);

				if (currentDocument == null)
				{
					// Every document is resolved before DeletePages runs, so one missing document
					// throws before any page is deleted.
					throw ExceptionFactory.CreateException(DocumentExceptionEnum.DOCUMENT_IS_ABSENT, new Dictionary<DocumentExceptionParamEnum, object>() { { DocumentExceptionParamEnum.DocNumber, documentNumber } });
				}

				pageIDs.Add(documentNumber, new List<int>());
				// Only the first listed page of each document is used as the start. Example:
				// document 2 with pages [3, 7] and a PageCount of 5 deletes pages 3, 4 and 5.
				for (int j = fromPage; j <= currentDocument.PageCount; j++)
				{
					pageIDs[documentNumber].Add(j);
				}
			}

			DeletePages(pageIDs, true, true);
		}

		#endregion AutoDeleter

		#endregion Delete actions

		#region Move pages actions

		private void MovePages(MovingPages pages, bool addToUndoList)
		{
			if (0 < pages.Sources.Count)
			{
				// The snapshot is taken before the move, and any cut is cancelled only when the
				// move will be undoable.
				BatchState undoDocuments = addToUndoList ? new BatchState(this.CurrentBatch) : null;

				if (addToUndoList)
				{
					CancelCut();
				}

				List<int> affectedDocumentsNumbers;
				MovedPages movedPages = CurrentBatch.MovePagesTo(pages, out affectedDocumentsNumbers);
				// When nothing moved, no event is raised and no undo entry is added.
				if (movedPages == null)
				{
					return; // No pages moved
				}

				OnDocumentsChanged(new DocumentsChangedEventArgs(affectedDocumentsNumbers));

				SetCurrentPage(movedPages.Source);

				if (addToUndoList)
				{
					MovePagesAction action = new MovePagesAction(undoDocuments, pages, movedPages, _viewersManager.GetCurrentViewerState());
					_undoRedoManager.Add(this, action);
				}
			}
		}

		/// <summary>
		/// Reverses an earlier move without recording it for undo.
		/// </summary>
		private void MovePages(MovedPages pages)
		{
			if (CurrentBatch == null)
			{
				return;
			}

			List<int> documents;

			CurrentBatch.MovePagesBack(pages, out documents);
			OnDocumentsChanged(new DocumentsChangedEventArgs(documents));
		}

		public void MoveSelectedPagesTo(PageID destination)
		{
			if (CurrentBatch != null)
			{
				MovePages(new MovingPages(CurrentBatch.SelectedPages(), destination), true);
			}
		}

		public bool CanMovePages()
		{
			// Moving pages is never allowed in OCR mode; otherwise the user's role decides.
			if (_viewersManager.WorkingMode == EclipseWorkingMode.Ocr)
			{
				return false;
			}

			return AppSettingsManager.GetInstance ().Role.ViewersMove;
		}

		#endregion Move pages actions

		#region Swapping sides

		public bool CanSwap()
		{
			if (_viewersManager.WorkingMode == EclipseWorkingMode.Ocr)
			{
				return false;
			}

			DiskBatch batch = CurrentBatch;
			if (batch == null)
			{
				return false;
			}

			SortedList<int, List<int>> selSheets = batch.SelectedSheets();

			foreach (KeyValuePair<int, List<int>> kvp in selSheets)
			{
				DiskDocument dd = batch.GetDocument(kvp.Key);
				if (dd != null)
				{
					foreach (int sn in kvp.Value)
					{
						for (int pageIndex = 0; pageIndex < dd.Pages.Count; pageIndex++)
						{
							DiskPage dp = dd.Pages[pageIndex];
							// A sheet can be swapped only if two consecutive pages of its document
							// share its sheet number. Example: sheet numbers [1, 1, 2] with sheet
							// 2 selected gives no match.
							if (dp.SheetNumber == sn && pageIndex + 1 < dd.Pages.Count)
							{
								DiskPage dp2 = dd.Pages[pageIndex + 1];
								if (dp2.SheetNumber == sn)
								{
									return true; // if we found one than can exit earlier
								}
							}
						}
					}
				}
			}

			return false;
		}

		public void SwapPageSidesOfSelectedSheets()
		{
			if (CurrentBatch != null)
			{
				SortedList<int, List<int>> sheets = CurrentBatch.SelectedSheets();

				if (sheets.Count == 0)
				{
					return;
				}

				QueueCountableTask(new SwapPagesWorkItem(CurrentBatch, sheets, true));
			}
		}

		public void SwapPageSides(SortedList<int, List<int>> sheets)
		{
			SwapPageSides(sheets, true);
		}

		private void SwapPageSides(SortedList<int, List<int>> sheets, bool addToUndoList)
		{
			if (CurrentBatch == null)
			{
				return;
			}

			BatchState undoDocuments = addToUndoList ? new BatchState(CurrentBatch) : null;

			SortedList<int, List<int>> swapPages = CurrentBatch.SwapPageSides(sheets);

			if (0 < swapPages.Count)
			{
				OnPagesChanged(new PagesChangedEventArgs(swapPages));
			}

			DiskPage currentPage = CurrentPage;

			if (currentPage != null)
			{
				int currentPageNumber = currentPage.Number;
				// The page number is unchanged by a swap, and SetCurrent raises events only when a
				// number changes. Clearing and then restoring the page makes viewers reload the
				// swapped content.
				SetCurrentPage(0);
				SetCurrentPage(currentPageNumber);
			}

			// A swap is recorded only when at least one sheet actually changed.
			if (addToUndoList && 0 < swapPages.Count)
			{
				SwapSidesAction action = new SwapSidesAction(undoDocuments, sheets, CurrentBatch.PagesOfSheets(sheets), _viewersManager.GetCurrentViewerState());
				_undoRedoManager.Add(this, action);
			}
		}

		#endregion Swapping sides

		#region Pages Action (thumb refreshing, moving, saving, deleting, selection, undo\redo)

		public void RefreshPageThumbnail(PageID page)
		{
			// Listeners are told only when the batch reports that the thumbnail was refreshed.
			if (this.CurrentBatch != null && this.CurrentBatch.RefreshPageThumbnail(page))
			{
				// Notify about thumbnail refreshing
				SortedList<int, List<int>> pages = new SortedList<int, List<int>>();
				pages.Add(page.DocumentNumber, new List<int>(new int[] { page.PageNumber }));
				OnPagesChanged(new PagesChangedEventArgs(pages));
			}
		}

		public void RefreshAllThumbnails()
		{
			if (this.CurrentBatch != null)
			{
				this.CurrentBatch.RefreshAllThumbnails();
			}
		}

		public void SaveCurrentPageAs(IPageOutputConverter converter, string outputFileName)
		{
			if (CurrentPage == null)
			{
				return;
			}

			if (ProcessExistedFile(outputFileName))
				return;

			try
			{
                if (CurrentPage != null && CurrentBatch != null)
                {
                    // Called under the page's SyncRoot, the same lock the rotate and colour paths
                    // take around this call.
                    lock (CurrentPage.SyncRoot)
                    {
                        Storage.GetImage(StorageMode.Disk).GetPageImage(CurrentBatch.Header.JobName, CurrentBatch.BatchPath, Path.GetFileName(CurrentPage.PageInfo.OutputFileName), PageMetaData.File);
                    }
                }

                // conversion can take a quite lot of time.
				IPageOutputConverter pageConverter = Activator.CreateInstance(converter.GetType()) as IPageOutputConverter;
				pageConverter.Convert(CurrentPage, outputFileName);
			}
			catch (Exception ex)
			{
				// Any failure is rewrapped with the current document and page numbers and only the
				// message of the original exception.
				throw ExceptionFactory.CreateException(ImageExceptionEnum.SAVING_PAGE_FAILED,
					new Dictionary<ImageExceptionParamEnum, object>
							{
								{ ImageExceptionParamEnum.DOCUMENT_NUMBER, CurrentDocumentNumber },
								{ ImageExceptionParamEnum.PAGE_NUMBER, CurrentPageNumber },
								{ ImageExceptionParamEnum.DETAILS, ex.Message }
							});
			}
		}

		private bool ProcessExistedFile(string outputFileNamePath)
		{
			// Returns true when the caller should stop, which happens only when the user declines
			// to overwrite. If the delete fails, false is returned and the export goes ahead.
			if (File.Exists(outputFileNamePath))
			{
				string message = String.Format(Properties.Resources.ProcessExistedFile, outputFileNamePath);
				if (EclipseMessageBox.ShowMessage(((IMainForm)EclipseToolsManager.GetInstance().RibbonForm).GetMainForm(), message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					try
					{
						File.Delete(outputFileNamePath);
					}
					catch (Exception)
					{
						return false;
					}
				}
				else
				{
					return true;
				}
			}
			return false;
		}

		public void SaveSelectedPagesAs(IDocumentOutputConverter converter, string outputFileName)
		{
			if (CurrentBatch == null)
			{
				return;
			}

			if (ProcessExistedFile(outputFileName))
				return;

			try
			{
				// Document 0 is a temporary container that gathers the selected pages of every
				// document in batch order.
				DiskDocument dd = new DiskDocument(CurrentBatch, 0);
				// Merge output documents
				foreach (DiskDocument doc in CurrentBatch.Documents)
				{
					foreach (DiskPage page in doc.Pages)
					{
						if (page.Selected)
						{
                            // Here the image call is made only in AppMode.Batch, while the
                            // single-page export makes it in every mode.
                            if (CurrentBatch != null && Storage.AppMode == AppMode.Batch)
                            {
                                lock (page.SyncRoot)
                                {
                                    Storage.GetImage(StorageMode.Disk).GetPageImage(CurrentBatch.Header.JobName, CurrentBatch.BatchPath, Path.GetFileName(page.PageInfo.OutputFileName), PageMetaData.File);
                                }
                            }

							dd.AppendPage(page);
						}
					}
				}

				// With no selected pages nothing is written, although an existing file may already
				// have been deleted above.
				if (0 < dd.PageCount)
				{
					// conversion can take a quite lot of time.
					IDocumentOutputConverter documentConverter = Activator.CreateInstance(converter.GetType()) as IDocumentOutputConverter;
					documentConverter.Convert(dd, outputFileName);
				}
			}
			catch (Exception ex)
			{
				throw ExceptionFactory.CreateException(ImageExceptionEnum.SAVING_PAGE_FAILED,
					new Dictionary<ImageExceptionParamEnum, object>
							{
								{ ImageExceptionParamEnum.DOCUMENT_NUMBER, CurrentDocumentNumber },
								{ ImageExceptionParamEnum.PAGE_NUMBER, CurrentPageNumber },
								{ ImageExceptionParamEnum.DETAILS, ex.Message }
							});
			}
		}

		#endregion Pages Action (thumb refreshing, moving, saving, deleting, selection, undo\redo)

		#region Pages color to out

		private void SetOutputColor(SortedList<int, List<int>> pages, ColorMode newColorMode, bool bUndoable)
		{
			DiskBatch batch = CurrentBatch;

			if (batch == null
				|| pages.Count == 0)
			{
				return;
			}

			// The snapshot is taken before the colours change so that undo can restore the earlier
			// state.
			BatchState oldPagesSnapshot = bUndoable ? new BatchState(batch) : null;
			UndoSession session = null;

			if (bUndoable)
			{
				// The session is committed only when some page changed colour.
				session = _eclipseScanManager.Vrs_BeginBackgroundUndoSession();
			}

			SortedList<ColorMode, SortedList<int, List<int>>> changedPagesByColor = CurrentBatch.SetOutputColor(pages, newColorMode);

			if (bUndoable && 0 < changedPagesByColor.Count)
			{
				ChangePagesOutputColorAction action = new ChangePagesOutputColorAction(oldPagesSnapshot, changedPagesByColor, newColorMode, _viewersManager.GetCurrentViewerState());
				session.Add(this, action, true);
                _eclipseScanManager.Vrs_CommitBackgroundUndoSession(session);
			}
		}

		public void SetOutputColorOfSelectedPages(ColorMode newColorMode, bool bUndoable)
		{
			if (this.CurrentBatch != null && CurrentBatch.SelectedPages().Count > 0)
			{
                QueueCountableTask(new SetOutputColorWorkItem(CurrentBatch, CurrentBatch.SelectedPages(), newColorMode, bUndoable));
			}
		}

		public bool SetOutputColor(DiskPage diskPage, ColorMode newColorMode)
		{
			// Returns false when the mode is unchanged or not reachable, so callers can tell which
			// pages actually changed.
			if (diskPage.OutputImageColorMode == newColorMode)
			{
				return false; // not changed
			}

			Page batchPage = diskPage.Page;

#pragma warning disable 0618
			// The new mode must be reachable from the master image's colour mode, or from the
			// output image's mode when there is no master.
			if (!((batchPage.MasterImage != null && Utils.IsAvailableFromColor(newColorMode, batchPage.MasterImage.ColorMode))
				|| (batchPage.MasterImage == null && Utils.IsAvailableFromColor(newColorMode, batchPage.OutputImage.ColorMode))))
			{
                return false;
            }
#pragma warning restore 0618

			// The DiskPage must be the one the batch page is tagged with; any other instance is
			// rejected.
			if (diskPage != batchPage.Tag)
			{
				throw new ArgumentException();
			}

            if (batchPage != null && batchPage.MasterImage != null && CurrentBatch != null)
            {
                lock (diskPage.SyncRoot)
                {
                    Storage.GetImage(StorageMode.Disk).GetPageImage(CurrentBatch.Header.JobName, CurrentBatch.BatchPath, Path.GetFileName(batchPage.MasterImage.Filename), PageMetaData.Empty);
                }
            }

			EBackgroundCorrectionsManager.SetBackgroundCorrectionsValue(batchPage, CorrectionsSettingsID.OUTPUT_IMAGE_COLOR_MODE, newColorMode);

			return true;
		}

		public void SetOutputColorOfCurrentPage(ColorMode newColorMode, bool bUndoable)
		{
			if (this.CurrentBatch != null)
			{
				SetOutputColor(this.CurrentBatch.CurrentDocumentAndPage(), newColorMode, bUndoable);
			}
		}

		#endregion Pages color to out

		#region Pages rotation

		public void AutoRotateSelectedPages()
		{
			if (CurrentBatch != null)
			{
				SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> correctionValues = new SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>>();

				foreach (KeyValuePair<int, List<int>> kvp in CurrentBatch.SelectedPages())
				{
					correctionValues.Add(kvp.Key, new List<KeyValuePair<int, VrsCorrectionData>>());
					foreach (int pn in kvp.Value)
					{
						// Null placeholders only. Settings are read back on undo through
						// OldSettingValues.
						correctionValues[kvp.Key].Add(new KeyValuePair<int, VrsCorrectionData>(pn, new VrsCorrectionData(null, null)));
					}
				}
                QueueCountableTask(new AutoRotatePagesWorkItem(CurrentBatch, correctionValues, true));
			}
		}

		private void AutoRotatePages(SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> pages, bool isUndoAction)
		{
			DiskBatch batch = CurrentBatch;

			if (batch == null
				|| pages.Count == 0)
			{
				return;
			}

			foreach (KeyValuePair<int, List<KeyValuePair<int, VrsCorrectionData>>> kvp in pages)
			{
				DiskDocument doc = batch.GetDocument(kvp.Key);
				if (doc != null)
				{
					foreach (KeyValuePair<int, VrsCorrectionData> kvp2 in kvp.Value)
					{
						DiskPage diskPage = doc.GetPage(kvp2.Key);
						if (diskPage != null)
						{
							// Undo restores each page's previous settings. A forward run passes
							// null to SetBackgroundCorrectionsValue.
							if (isUndoAction)
							{
								AutoRotate(diskPage, kvp2.Value.OldSettingValues);
							}
							else
							{
								AutoRotate(diskPage, null);
							}
						}
					}
				}
			}
		}

		internal VrsCorrectionData AutoRotate(DiskPage diskPage, ControllerState settings)
		{
#pragma warning disable 0618
			Page batchPage = diskPage.Page;

			if (diskPage != batchPage.Tag)
			{
				throw new ArgumentException();
			}

            if (batchPage != null && batchPage.MasterImage != null && CurrentBatch != null)
            {
                lock (diskPage.SyncRoot)
                {
                    Storage.GetImage(StorageMode.Disk).GetPageImage(CurrentBatch.Header.JobName, CurrentBatch.BatchPath, Path.GetFileName(batchPage.MasterImage.Filename), PageMetaData.Empty);
                }
            }
#pragma warning restore 0618

			return EBackgroundCorrectionsManager.SetBackgroundCorrectionsValue(batchPage, CorrectionsSettingsID.AUTO_ROTATE, settings);
		}

		public void RotateCurrentPage(CorrectionsSettingsID rotateAngle)
		{
			if (CurrentBatch != null)
			{
				RotatePages(CurrentBatch.CurrentDocumentAndPage(), rotateAngle, true);
			}
		}

		public void RotateSelectedPages(CorrectionsSettingsID rotateAngle)
		{
			if (CurrentBatch != null && CurrentBatch.SelectedPages().Count > 0)
            {
                QueueCountableTask(new RotatePagesWorkItem(CurrentBatch, CurrentBatch.SelectedPages(), rotateAngle, true));
			}
		}

		private void RotatePages(SortedList<int, List<int>> pages, CorrectionsSettingsID rotateAngle, bool addToUndoList)
		{
			DiskBatch batch = CurrentBatch;

			if (batch == null
				|| pages.Count == 0)
			{
				return;
			}

			foreach (KeyValuePair<int, List<int>> kvp in pages)
			{
				DiskDocument diskDocument = batch.GetDocument(kvp.Key);
				if (diskDocument != null)
				{
					foreach (int pageNumber in kvp.Value)
					{
						DiskPage diskPage = diskDocument.GetPage(pageNumber);
						if (diskPage != null)
						{
							Rotate(diskPage, rotateAngle);
						}
					}
				}
			}

			BatchState oldPagesSnapshot = addToUndoList ? new BatchState(batch) : null;

			if (addToUndoList)
			{
				RotatePagesAction action = new RotatePagesAction(oldPagesSnapshot, pages, rotateAngle, _viewersManager.GetCurrentViewerState());
				_undoRedoManager.Add(this, action);
			}
		}

		internal void Rotate(DiskPage diskPage, CorrectionsSettingsID rotateAngle)
		{
#pragma warning disable 0618
			Page batchPage = diskPage.Page;

			if (diskPage != batchPage.Tag)
			{
				throw new ArgumentException();
			}

            if (batchPage != null && batchPage.MasterImage != null && CurrentBatch != null)
            {
                lock (diskPage.SyncRoot)
                {
                    Storage.GetImage(StorageMode.Disk).GetPageImage(CurrentBatch.Header.JobName, CurrentBatch.BatchPath, Path.GetFileName(batchPage.MasterImage.Filename), PageMetaData.Empty);
                }
            }
#pragma warning restore 0618

            EBackgroundCorrectionsManager.SetBackgroundCorrectionsValue(batchPage, rotateAngle, null);

			// Page rotated in OCR mode
			if (_viewersManager.WorkingMode == EclipseWorkingMode.Ocr)
			{
				// REFRESH OCR VIEWER TEXT OBJECTS
				OnOcrRotatedPage();
			}
		}

		#endregion Pages rotation

		#region Current page, next page, prev page

		private void MoveToPageIndex(int extendedIndex)
		{
			PageID pageIndex = CurrentBatch.GetPageID(extendedIndex);

			// GetPageID returns (0, 0) when the index maps to no page; in that case the current
			// page stays as it is.
			if (pageIndex.DocumentNumber != 0 || pageIndex.PageNumber != 0)
			{
				MoveToPage(pageIndex.DocumentNumber, pageIndex.PageNumber);
			}
		}

        public void MoveToNextPage()
        {
            MoveToNextPage(true);
        }

        #endregion Current page, next page, prev page
        #endregion Batch and document playing
    }
}
