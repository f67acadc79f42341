/*
 * Defines the nested types that the partial JobsManager uses to describe batch work and to record
 * undoable edits. BatchState captures a batch's current position, selection and marks so that an
 * undo step can restore them without keeping the whole batch. The event-args and work-item classes
 * carry the parameters of a batch operation, such as the target pages, colour mode or rotation,
 * plus an Undoable flag where one is given. The action classes derive from UndoableBatchAction and
 * store their data in positional m_data slots, usually with the BatchState first and the viewer
 * state last, and read those slots back through typed properties. Each CreateDescription override
 * counts the affected items and then formats a plural resource string with the count, or a
 * singular one with the page and document numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.JobsManagement
{
  #region JobsManager
  public partial class JobsManager : IUndoableManager
  {
    #region Nested Classes

    #region BatchState

    /// <summary>
    /// Saves batch info in a lightweight class;
    /// used for Undo/Redo operations so that we don't have to delve into the entire batch.
    /// </summary>
    public class BatchState
    {
      /// <summary>
      /// Page numbers that are selected, keyed by document number, as returned by the batch's
      /// SelectedPages().
      /// </summary>
      public readonly SortedList<int, List<int>> SelectedPages;
      public readonly List<int> SelectedDocuments;
      public readonly int CurrentDocumentNumber;
      public readonly int CurrentPageNumber;
      /// <summary>
      /// Id of the job's current index field, or Guid.Empty when the job has no current index
      /// field.
      /// </summary>
      public readonly Guid CurrentIndexFieldId;

      /// <summary>
      /// Numbers of the documents whose Marked flag was set when the snapshot was taken.
      /// </summary>
      public readonly List<int> MarkedDocuments;
      /// <summary>
      /// Marked page numbers keyed by document number; a document has a key only if at least one of
      /// its pages is marked.
      /// </summary>
      public readonly SortedList<int, List<int>> MarkedPages;

      /// <summary>
      /// Reads everything from theBatch at construction, so the snapshot does not follow later
      /// changes to the batch's current numbers or marks.
      /// </summary>
      public BatchState(DiskBatch theBatch)
      {
        CurrentDocumentNumber = theBatch.CurrentDocumentNumber;
        CurrentPageNumber = theBatch.CurrentPageNumber;
        SelectedDocuments = theBatch.SelectedDocuments();
        SelectedPages = theBatch.SelectedPages();
        // Guid.Empty stands for "no current field", so restoring a state does not have to handle a
        // null field.
        CurrentIndexFieldId = theBatch.OfJob.CurrentIndexField == null ?
          Guid.Empty : theBatch.OfJob.CurrentIndexField.Id;

        MarkedDocuments = new List<int>();
        MarkedPages = new SortedList<int, List<int>>();

        foreach (DiskDocument aDoc in theBatch.Documents)
        {
          // A document's mark is recorded independently of its pages, so a marked document with no
          // marked pages adds nothing to MarkedPages.
          if (aDoc.Marked)
            MarkedDocuments.Add(aDoc.Number);

          foreach (DiskPage aPage in aDoc.Pages)
          {
            if (!aPage.Marked)
              continue;

            // Creates the document's list lazily on its first marked page. For example, marked
            // pages 2 and 5 of document 3 give MarkedPages[3] = {2, 5}.
            if (!MarkedPages.ContainsKey(aDoc.Number))
              MarkedPages.Add(aDoc.Number, new List<int>());

            MarkedPages[aDoc.Number].Add(aPage.Number);
          }
        }
      }
    }
    #endregion BatchState

    #region BatchWorkItemEventArgs

    /// <summary>
    /// Identifies the batch behind an event by its job and name rather than holding the batch
    /// object itself.
    /// </summary>
    public class BatchWorkItemEventArgs : EventArgs
    {
      public readonly DiskJob OfJob;
      public readonly string BatchName;

      public BatchWorkItemEventArgs(DiskBatch aBatch)
      {
        // With a null batch the constructor returns early, leaving OfJob and BatchName null.
        if (aBatch == null)
          return;

        OfJob = aBatch.OfJob;
        BatchName = aBatch.Name;
      }
    }
    #endregion

    #region BatchWorkItemStoppedEventArgs

    /// <summary>
    /// Extends the batch event data with the exception that stopped the work item; it may be null.
    /// </summary>
    public class BatchWorkItemStoppedEventArgs : BatchWorkItemEventArgs
    {
      public readonly Exception Exception;

      public BatchWorkItemStoppedEventArgs(DiskBatch aBatch, Exception exception) : base(aBatch)
      {
        Exception = exception;
      }
    }
    #endregion 
    
    #region BatchWorkItem
    /// <summary>
    /// Base for the work-item classes below; each one pairs the target batch with the parameters of
    /// a single operation.
    /// </summary>
    public class BatchWorkItem
    {
      public readonly DiskBatch TheBatch;
      
      public BatchWorkItem(DiskBatch theBatch)
      {
        TheBatch = theBatch;
      }
    }
    #endregion
    
    #region OpenBatchWorkItem
    public class OpenBatchWorkItem : BatchWorkItem
    {
      /// <summary>
      /// The open parameters are passed as (cleanup, sendUpdates) but stored in the opposite order,
      /// so callers must keep the argument order in mind.
      /// </summary>
      public readonly bool SendUpdates;
      public readonly bool Cleanup;

      public OpenBatchWorkItem(DiskBatch theBatch, bool cleanup, bool sendUpdates) : base(theBatch)
      {
        SendUpdates = sendUpdates;
        Cleanup = cleanup;
      }
    }
    #endregion

    #region RenameBatchWorkItem
    public class RenameBatchWorkItem : BatchWorkItem
    {
      public readonly String CurrentName;
      public readonly String NewName;

      public RenameBatchWorkItem(DiskBatch theBatch, String currentName, String newName) : base(theBatch)
      {
        CurrentName = currentName;
        NewName = newName;
      }
    }
    #endregion

    #region SetOutputColorWorkItem
    public class SetOutputColorWorkItem : BatchWorkItem
    {
      /// <summary>
      /// Target page numbers keyed by document number, in the same shape as
      /// BatchState.SelectedPages.
      /// </summary>
      public readonly SortedList<int, List<int>> Pages;
      public readonly ColorMode NewColorMode;
      /// <summary>
      /// Set through bUndoable; tells the handler of this item whether the colour change should be
      /// recorded for undo.
      /// </summary>
      public readonly Boolean Undoable;

      public SetOutputColorWorkItem(DiskBatch theBatch, SortedList<int, List<int>> pages, ColorMode newColorMode,
        Boolean bUndoable) : base(theBatch)
      {
        Pages = pages;
        NewColorMode = newColorMode;
        Undoable = bUndoable;
      }
    }
    #endregion

    #region RotatePagesWorkItem
    public class RotatePagesWorkItem : BatchWorkItem
    {
      public readonly SortedList<int, List<int>> Pages;
      /// <summary>
      /// The rotation is given as a CorrectionsSettingsID value, the same enum that
      /// RotatePagesAction compares against Rotate90, Rotate180 and Rotate270.
      /// </summary>
      public readonly CorrectionsSettingsID RotateAngle;
      public readonly Boolean Undoable;

      public RotatePagesWorkItem(DiskBatch theBatch, SortedList<int, List<int>> pages,
        CorrectionsSettingsID rotateAngle, Boolean bUndoable) : base(theBatch)
      {
        Pages = pages;
        RotateAngle = rotateAngle;
        Undoable = bUndoable;
      }
    }
    #endregion

    #region AutoRotatePagesWorkItem
    public class AutoRotatePagesWorkItem : BatchWorkItem
    {
      /// <summary>
      /// Each document number maps to pairs of a page number and the VrsCorrectionData for that
      /// page.
      /// </summary>
      public readonly SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> Pages;
      public readonly Boolean Undoable;

      public AutoRotatePagesWorkItem(DiskBatch theBatch, SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> pages,
        Boolean bUndoable) : base(theBatch)
      {
        Pages = pages;
        Undoable = bUndoable;
      }
    }
    #endregion

    #region SwapPagesWorkItem
    public class SwapPagesWorkItem : BatchWorkItem
    {
      /// <summary>
      /// Sheet numbers keyed by document number; SwapSidesAction counts these entries for its
      /// description.
      /// </summary>
      public readonly SortedList<int, List<int>> Sheets;
      public readonly Boolean Undoable;

      public SwapPagesWorkItem(DiskBatch theBatch, SortedList<int, List<int>> sheets,
        Boolean bUndoable) : base(theBatch)
      {
        Sheets = sheets;
        Undoable = bUndoable;
      }
    }
    #endregion

    #region CutPagesWorkItem
    public class CutPagesWorkItem : BatchWorkItem
    {
      public readonly SortedList<int, List<int>> Pages;
      public readonly Boolean Undoable;

      public CutPagesWorkItem(DiskBatch theBatch, SortedList<int, List<int>> pages,
        Boolean bUndoable) : base(theBatch)
      {
        Pages = pages;
        Undoable = bUndoable;
      }
    }
    #endregion

    #region SplitDocumentsAction
    
    /// <summary>
    /// Multiple document split - since the class derives from UndoableBatchAction,
    /// the granularity of the batch is individual docs rather than pages since each doc split can be 
    /// individually undone/redone.
    /// </summary>
    private partial class SplitDocumentsAction : UndoableBatchAction
    {
      /// <summary>
      /// Relies on Actions holding at least one entry. A single split reuses that action's own
      /// text; for example, three splits give the plural resource formatted with 3.
      /// </summary>
      protected override string CreateDescription()
      {
        int iActionCount = Actions.Count;
        if (iActionCount <= 1)
          return Actions[0].Description;

        return string.Format(Properties.Resources.UndoableAction_SplitDocuments, iActionCount);
      }
    }
    #endregion

    #region ChangeOutputColourAction
    
    /// <summary>
    /// Records a change of output colour; the pages are grouped first by a ColorMode key and then
    /// by document number.
    /// </summary>
    private class ChangePagesOutputColorAction : UndoableBatchAction
    {
      /// <summary>
      /// Reads slot 1; the `as` cast yields null if that slot holds another type.
      /// </summary>
      public SortedList<ColorMode, SortedList<int, List<int>>> PageIDs
      { get { return m_data[1] as SortedList<ColorMode, SortedList<int, List<int>>>; } }

      /// <summary>
      /// Unboxes slot 2, so the slot must hold a ColorMode or the cast throws.
      /// </summary>
      public ColorMode NewColor
      { get { return (ColorMode)m_data[2]; } }

      /// <summary>
      /// Slot layout: 0 state, 1 pages by colour, 2 new colour, 3 viewer state.
      /// </summary>
      public ChangePagesOutputColorAction(BatchState state,
        SortedList<ColorMode, SortedList<int, List<int>>> pages,
        ColorMode color, EclipseViewerState viewerState)
        : base(new object[] { state, pages, color, viewerState })
      { }

      protected override string CreateDescription()
      {
        // Only the BW, Gray and Color modes have a display name; any other mode leaves colorName
        // empty in the text.
        string colorName = string.Empty;
        if (NewColor == ColorMode.Bw) colorName = Properties.Resources.OutputColor_BW;
        else if (NewColor == ColorMode.Gray) colorName = Properties.Resources.OutputColor_Grayscale;
        else if (NewColor == ColorMode.Color) colorName = Properties.Resources.OutputColor_Color;

        // Sums pages over every colour group and document. For example, groups holding 2 and 1
        // pages give 3, which selects the plural text.
        int totalPages = 0;
        foreach (KeyValuePair<ColorMode, SortedList<int, List<int>>> item in PageIDs)
        {
          foreach (KeyValuePair<int, List<int>> item2 in item.Value)
            totalPages += item2.Value.Count;
        }

        if (totalPages > 1)
          return string.Format(Properties.Resources.UndoableAction_SetPagesOutputColor, totalPages, colorName);

        // A single page is described by the first group's first document: the page number comes
        // first, then the document number.
        return string.Format(Properties.Resources.UndoableAction_SetPageOutputColor,
          PageIDs.Values[0].Values[0][0], PageIDs.Values[0].Keys[0], colorName);
      }
    }
    #endregion

    #region AutoRotatePagesAction
    
    private class AutoRotatePagesAction : UndoableBatchAction
    {
      /// <summary>
      /// Each document number maps to (page number, correction data) pairs.
      /// </summary>
      public SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> PageIDs
      { get { return m_data[1] as SortedList<int,List<KeyValuePair<int,VrsCorrectionData>>>; } }

      public AutoRotatePagesAction(BatchState state,
        SortedList<int, List<KeyValuePair<int, VrsCorrectionData>>> pages, EclipseViewerState viewerState)
        : base(new object[] { state, pages, viewerState })
      { }

      /// <summary>
      /// Counts only the pairs, not the documents; a single page is described by its page number
      /// (the Key of the first pair) and its document number.
      /// </summary>
      protected override string CreateDescription()
      {
        int totalPages = 0;
        foreach (KeyValuePair<int, List<KeyValuePair<int, VrsCorrectionData>>> item in PageIDs)
          totalPages += item.Value.Count;

        if (totalPages > 1)
          return string.Format(Properties.Resources.UndoableAction_AutoRotatePages, totalPages);

        return string.Format(Properties.Resources.UndoableAction_AutoRotatePage,
          PageIDs.Values[0][0].Key, PageIDs.Keys[0]);
      }
    }
    #endregion

    #region RotatePagesAction
    
    /// <summary>
    /// Records a manual rotation; slot 2 holds the CorrectionsSettingsID that chooses the wording.
    /// </summary>
    private class RotatePagesAction : UndoableBatchAction
    {
      public SortedList<int, List<int>> PageIDs
      { get { return m_data[1] as SortedList<int, List<int>>; } }

      public CorrectionsSettingsID RotateType
      { get { return (CorrectionsSettingsID)m_data[2]; } }

      public RotatePagesAction(BatchState state, SortedList<int, List<int>> pages,
        CorrectionsSettingsID rotateType, EclipseViewerState viewerState)
        : base(new object[] { state, pages, rotateType, viewerState })
      { }

      protected override string CreateDescription()
      {
        int totalPages = 0;
        foreach (KeyValuePair<int, List<int>> item in PageIDs)
          totalPages += item.Value.Count;

        // Picks one of six resource strings by angle and by plurality; a RotateType other than 90,
        // 180 or 270 leaves direction empty, so the result is an empty string.
        string direction = string.Empty;
        if (RotateType == CorrectionsSettingsID.Rotate90)
        {
          if (totalPages > 1)
            direction = Properties.Resources.UndoableAction_RotatePages90;
          else
            direction = Properties.Resources.UndoableAction_RotatePage90;
        }
        else if (RotateType == CorrectionsSettingsID.Rotate180)
        {
          if (totalPages > 1)
            direction = Properties.Resources.UndoableAction_RotatePages180;
          else
            direction = Properties.Resources.UndoableAction_RotatePage180;
        }
        else if (RotateType == CorrectionsSettingsID.Rotate270)
        {
          if (totalPages > 1)
            direction = Properties.Resources.UndoableAction_RotatePages270;
          else
            direction = Properties.Resources.UndoableAction_RotatePage270;
        }

        // The plural strings take only the count. For example, 4 pages rotated 180 degrees format
        // the Pages180 text with 4.
        if(totalPages > 1)
          return string.Format(direction, totalPages);

        // The singular strings take the page number and then the document number, both from the
        // first entry in PageIDs.
        return string.Format(direction, PageIDs.Values[0][0], PageIDs.Keys[0]);
      }
    }
    #endregion

    #region MovePagesAction
    
    /// <summary>
    /// Slot 1 holds the MovingPages source and slot 2 the MovedPages destination; the description
    /// reads only the source.
    /// </summary>
    private class MovePagesAction : UndoableBatchAction
    {
      public MovingPages Source
      { get { return m_data[1] as MovingPages; } }

      public MovedPages Destination
      { get { return m_data[2] as MovedPages; } }

      public MovePagesAction(BatchState state, MovingPages source, MovedPages destination,
        EclipseViewerState viewerState)
        : base(new object[] { state, source, destination, viewerState })
      { }

      /// <summary>
      /// Counts pages over Source.Sources, which is keyed by document number, and always names the
      /// target document from Source.Destination.DocumentNumber.
      /// </summary>
      protected override string CreateDescription()
      {
        int totalPages = 0;
        foreach (KeyValuePair<int, List<int>> item in Source.Sources)
          totalPages += item.Value.Count;

        if (totalPages > 1)
          return string.Format(Properties.Resources.UndoableAction_MovePages, totalPages,
            Source.Destination.DocumentNumber);

        return string.Format(Properties.Resources.UndoableAction_MovePage, Source.Sources.Values[0][0],
          Source.Sources.Keys[0], Source.Destination.DocumentNumber);
      }
    }
    #endregion

    #region SwapSidesAction
    
    /// <summary>
    /// Records a swap of sheet sides; slot 1 holds sheet numbers by document and slot 2 holds page
    /// lists keyed by document and then by sheet.
    /// </summary>
    private class SwapSidesAction : UndoableBatchAction
    {
      public SortedList<int, List<int>> SheetNumbers
      { get { return m_data[1] as SortedList<int, List<int>>; } }

      public SortedList<int, SortedList<int, List<int>>> Pages
      { get { return m_data[2] as SortedList<int, SortedList<int, List<int>>>; } }

      public SwapSidesAction(BatchState state, 
        SortedList<int, List<int>> sheets, SortedList<int, SortedList<int, List<int>>> pages,
        EclipseViewerState viewerState)
        : base(new object[] { state, sheets, pages, viewerState })
      { }

      /// <summary>
      /// The count is taken over the sheet entries, so swapping two sheets reads "2" even though
      /// four pages change places.
      /// </summary>
      protected override string CreateDescription()
      {
        int totalPages = 0;
        foreach (KeyValuePair<int, List<int>> item in SheetNumbers)
          totalPages += item.Value.Count;

        if (totalPages > 1)
          return string.Format(Properties.Resources.UndoableAction_SwapSheetsSides, totalPages);

        // For one sheet, the first two entries of the first inner page list and the first document
        // number fill the text.
        return string.Format(Properties.Resources.UndoableAction_SwapSheetSides, Pages.Values[0].Values[0][0],
          Pages.Values[0].Values[0][1], SheetNumbers.Keys[0]);
      }
    }
    #endregion

    #region CopyDocumentsAction
    
    /// <summary>
    /// Records a copy or cut of whole documents to the clipboard, together with the clipboard
    /// contents and copied flag from before the operation.
    /// </summary>
    private class CopyDocumentsAction : UndoableBatchAction
    {
      public List<DiskDocument> NewClipboard
      { get { return m_data[1] as List<DiskDocument>; } }

      public object PreviousClipboard
      { get { return m_data[2]; } }

      /// <summary>
      /// Unboxes slot 3; it must hold a bool.
      /// </summary>
      public bool PreviousClipboardCopied
      { get { return (bool)m_data[3]; } }

      /// <summary>
      /// True for a copy, false for a cut; this chooses the wording in CreateDescription.
      /// </summary>
      public bool IsCopied
      { get { return (bool)m_data[4]; } }

      public List<int> CopiedDocuments
      { get { return m_data[5] as List<int>; } }

      /// <summary>
      /// Slot layout: 0 state, 1 new clipboard, 2 previous clipboard, 3 previous copied flag, 4
      /// IsCopied, 5 document numbers, 6 viewer state.
      /// </summary>
      public CopyDocumentsAction(BatchState state, List<DiskDocument> docs, object prevClip, bool prevClipCopied,
        bool isCopied, List<int> docNumbers, EclipseViewerState viewerState)
        : base(new object[] { state, docs, prevClip, prevClipCopied, isCopied, docNumbers, viewerState }) { }

      protected override string CreateDescription()
      {
        // The count comes from the clipboard list, not from CopiedDocuments; for one document, the
        // text names that document's Number.
        if (NewClipboard.Count > 1)
          return string.Format(IsCopied ?
            Properties.Resources.UndoableAction_CopyDocuments :
            Properties.Resources.UndoableAction_CutDocuments, NewClipboard.Count);

        return string.Format(IsCopied ?
          Properties.Resources.UndoableAction_CopyDocument :
          Properties.Resources.UndoableAction_CutDocument, NewClipboard[0].Number);
      }
    }
    #endregion

    #region DeleteDocumentsAction
    
    /// <summary>
    /// Records deleted documents keyed by an int key, together with a separate list of document
    /// numbers; the create, cut and paste actions reuse this storage.
    /// </summary>
    private class DeleteDocumentsAction : UndoableBatchAction
    {
      public SortedList<int, DiskDocument> Documents
      { get { return m_data[1] as SortedList<int, DiskDocument>; } }

      public List<int> DocumentNumbers
      { get { return m_data[2] as List<int>; } }

      public DeleteDocumentsAction(BatchState state, SortedList<int, DiskDocument> docs, List<int> docNumbers,
        EclipseViewerState viewerState)
        : base(new object[] { state, docs, docNumbers, viewerState }) { }

      /// <summary>
      /// A single deletion is described by the Number of the first stored document, not by its key.
      /// </summary>
      protected override string CreateDescription()
      {
        if (Documents.Count > 1)
          return string.Format(Properties.Resources.UndoableAction_DeleteDocuments, Documents.Count);

        return string.Format(Properties.Resources.UndoableAction_DeleteDocument, Documents.Values[0].Number);
      }
    }
    #endregion
    
    #region CreateDocumentAction
    /// <summary>
    /// Reuses the delete-action storage for a created document; its description is always singular
    /// and names the first stored document.
    /// </summary>
    private class CreateDocumentAction : DeleteDocumentsAction
    {
      public CreateDocumentAction(BatchState state, SortedList<int, DiskDocument> docs, 
        List<int> docNumbers, EclipseViewerState viewerState)
        : base(state, docs, docNumbers, viewerState) { }

      protected override string CreateDescription()
      {
        return String.Format(Properties.Resources.UndoableAction_CreateDocument, Documents.Values[0].Number);
      }
    }
    #endregion

    #region CutDocumentsAction
    
    /// <summary>
    /// Keeps the delete-action data, which describes the removed documents, and adds the clipboard
    /// contents from before and after the cut.
    /// </summary>
    private class CutDocumentsAction : DeleteDocumentsAction
    {
      public List<DiskDocument> NewClipboard
      { get { return m_data[3] as List<DiskDocument>; } }

      public object PreviousClipboard
      { get { return m_data[4]; } }

      public bool PreviousClipboardCopied
      { get { return (bool)m_data[5]; } }

      /// <summary>
      /// Appends the new clipboard, the previous clipboard and its copied flag to m_data after the
      /// base constructor has stored its entries.
      /// </summary>
      public CutDocumentsAction(BatchState state, SortedList<int, DiskDocument> docs, List<int> docNumbers,
        List<DiskDocument> newClip, object prevClip, bool prevClipCopied, EclipseViewerState viewerState)
        : base(state, docs, docNumbers, viewerState)
      {
        m_data.Add(newClip);
        m_data.Add(prevClip);
        m_data.Add(prevClipCopied);
      }

      /// <summary>
      /// Counts DocumentNumbers rather than Documents; a single cut names DocumentNumbers[0].
      /// </summary>
      protected override string CreateDescription()
      {
        if (DocumentNumbers.Count > 1)
          return string.Format(Properties.Resources.UndoableAction_CutDocuments,
            DocumentNumbers.Count);

        return string.Format(Properties.Resources.UndoableAction_CutDocument, DocumentNumbers[0]);
      }
    }

    #endregion CutDocumentsAction

    #region PasteDocumentsAction
    
    /// <summary>
    /// Records pasted documents in the delete-action storage, plus the earlier clipboard and a
    /// related DeleteDocumentsAction.
    /// </summary>
    private class PasteDocumentsAction : DeleteDocumentsAction
    {
      /// <summary>
      /// Unlike the other actions, these three values are held in readonly fields instead of m_data
      /// slots.
      /// </summary>
      public readonly object PreviousClipboard;
      public readonly bool PreviousClipboardCopied;
      public readonly DeleteDocumentsAction DeleteDocumentsAction;

      public PasteDocumentsAction(BatchState state, SortedList<int, DiskDocument> docs,
        List<int> docNumbers, object prevClip, bool prevClipCopied,
        DeleteDocumentsAction deleteDocumentsAction, EclipseViewerState viewerState)
        : base(state, docs, docNumbers, viewerState)
      {
        DeleteDocumentsAction = deleteDocumentsAction;
        PreviousClipboard = prevClip;
        PreviousClipboardCopied = prevClipCopied;
      }

      /// <summary>
      /// Counts DocumentNumbers; a single paste names DocumentNumbers[0].
      /// </summary>
      protected override string CreateDescription()
      {
        if (DocumentNumbers.Count > 1)
          return string.Format(Properties.Resources.UndoableAction_PasteDocuments, DocumentNumbers.Count);

        return string.Format(Properties.Resources.UndoableAction_PasteDocument, DocumentNumbers[0]);
      }
    }

    #endregion

    #region CopyPagesAction

    /// <summary>
    /// Page-level version of CopyDocumentsAction; the clipboard holds DiskPage lists keyed by
    /// document number.
    /// </summary>
    private class CopyPagesAction : UndoableBatchAction
    {
      public SortedList<int, List<DiskPage>> NewClipboard
      { get { return m_data[1] as SortedList<int, List<DiskPage>>; } }

      public object PreviousClipboard
      { get { return m_data[2]; } }

      public bool PreviousClipboardCopied
      { get { return (bool)m_data[3]; } }

      public bool IsCopied
      { get { return (bool)m_data[4]; } }

      public SortedList<int, List<int>> CopiedPages
      { get { return m_data[5] as SortedList<int, List<int>>; } }

      /// <summary>
      /// Slot layout: 0 state, 1 new clipboard, 2 previous clipboard, 3 previous copied flag, 4
      /// IsCopied, 5 page numbers, 6 viewer state.
      /// </summary>
      public CopyPagesAction(BatchState state, 
        SortedList<int, List<DiskPage>> pages, object prevClip, bool prevClipCopied,
        bool isCopied, SortedList<int, List<int>> pageNumbers, 
        EclipseViewerState viewerState)
        : base(new object[] { state, pages, prevClip, prevClipCopied, isCopied, pageNumbers, viewerState }) { }

      /// <summary>
      /// Sums pages over all documents on the new clipboard; one page gives text with its Number
      /// and its document key.
      /// </summary>
      protected override string CreateDescription()
      {
        int totalPages = 0;
        foreach (KeyValuePair<int, List<DiskPage>> item in NewClipboard)
          totalPages += item.Value.Count;

        if (totalPages > 1)
          return string.Format(IsCopied ? 
            Properties.Resources.UndoableAction_CopyPages :
            Properties.Resources.UndoableAction_CutPages, totalPages);

        return string.Format(
          IsCopied ?
            Properties.Resources.UndoableAction_CopyPage :
            Properties.Resources.UndoableAction_CutPage,
          NewClipboard.Values[0][0].Number, NewClipboard.Keys[0]);
      }
    }
    #endregion

    #region DeletePagesAction

    /// <summary>
    /// Records deleted pages as DiskPage objects keyed by document number, together with their page
    /// numbers in the same shape.
    /// </summary>
    private class DeletePagesAction : UndoableBatchAction
    {
      public SortedList<int, List<DiskPage>> Pages
      { get { return m_data[1] as SortedList<int, List<DiskPage>>; } }

      public SortedList<int, List<int>> PageNumbers
      { get { return m_data[2] as SortedList<int, List<int>>; } }

      public DeletePagesAction(BatchState state,
        SortedList<int, List<DiskPage>> pages, SortedList<int, List<int>> pageNumbers,
        EclipseViewerState viewerState)
        : base(new object[] { state, pages, pageNumbers, viewerState })
      { }

      /// <summary>
      /// For example, removing pages from two documents, 2 in one and 1 in the other, gives 3 and
      /// the plural text; one page gives its Number and its document key.
      /// </summary>
      protected override string CreateDescription()
      {
        int totalPages = 0;
        foreach (KeyValuePair<int, List<DiskPage>> item in Pages)
          totalPages += item.Value.Count;

        if (totalPages > 1)
          return string.Format(Properties.Resources.UndoableAction_DeletePages, totalPages);

        return string.Format(Properties.Resources.UndoableAction_DeletePage,
          Pages.Values[0][0].Number, Pages.Keys[0]);
      }
    }
    #endregion

    #region ScanPagesAction
    
    /// <summary>
    /// Reuses the deleted-page storage; VRSDeletePageCount is an extra settable count that is not
    /// kept in m_data.
    /// </summary>
    private class ScanPagesAction : DeletePagesAction
    {
      public Int32 VRSDeletePageCount
      { get; set; }

      public ScanPagesAction(BatchState state,
        SortedList<int, List<DiskPage>> pages, SortedList<int, List<int>> pageNumbers, 
        EclipseViewerState viewerState)
        : base(state, pages, pageNumbers, viewerState)
      { }

      /// <summary>
      /// Returns null instead of a resource text.
      /// </summary>
      protected override string CreateDescription()
      {
        return null;
      }
    }
    #endregion

    #region CropPagesAction
    
    /// <summary>
    /// Records a crop of one page: the page before and after, the crop rectangle and the earlier
    /// image size.
    /// </summary>
    private class CropPagesAction : UndoableBatchAction
    {
      public DiskPage OldPage
      { get { return m_data[1] as DiskPage; } }

      public DiskPage NewPage
      { get { return m_data[2] as DiskPage; } }

      /// <summary>
      /// Rectangle and Size are value types, so slots 3 and 4 must hold exactly those types or the
      /// unboxing casts throw.
      /// </summary>
      public Rectangle Rect
      { get { return (Rectangle)m_data[3]; } }

      public Size OldSize
      { get { return (Size)m_data[4]; } }

      public CropPagesAction(BatchState state,
        DiskPage oldPage, DiskPage newPage, Rectangle rc, Size szOldSize,
        EclipseViewerState viewerState)
        : base(new object[] { state, oldPage, newPage, rc, szOldSize, viewerState }) { }

      /// <summary>
      /// Always singular; names the page number of OldPage.
      /// </summary>
      protected override string CreateDescription()
      {
        return string.Format(Properties.Resources.UndoableAction_CropPage, OldPage.Number);
      }
    }

    #endregion

    #region RescanPagesAction
    /// <summary>
    /// Records a rescan of one page; it has no BatchState, so slot 0 is null.
    /// </summary>
    private class RescanPagesAction : UndoableBatchAction
    {
      public DiskPage DiskPage
      { get { return m_data[1] as DiskPage; } }

      public Page OldPage
      { get { return m_data[2] as Galtarix.Eclipse.Toolkit.Pages.Page; } }

      public Int32 OldSeqNumber
      { get { return (Int32)m_data[3]; } }

      public IList<BarCodeResult> OldResult
      { get { return m_data[4] as IList<BarCodeResult>; } }

      public String OldProfile
      { get { return m_data[5] as String; } }
      
      public Page NewPage
      { get { return m_data[6] as Page; } }

      public Int32 NewSeqNumber
      { get { return (Int32)m_data[7]; } }

      public List<BarcodeDetected> NewResult
      { get { return m_data[8] as List<BarcodeDetected>; } }

      public String NewProfile
      { get { return m_data[9] as String; } }

      /// <summary>
      /// Slot layout: 0 null, 1 disk page, 2 to 5 old page, sequence number, barcode results and
      /// profile, 6 to 9 the new values, 10 viewer state.
      /// </summary>
      public RescanPagesAction(DiskPage diskPage, Page oldPage,
        Int32 oldSeqNumber, IList<BarCodeResult> oldResult, String oldProfile,
        Page newPage, Int32 newSeqNumber, List<BarcodeDetected> newResult, String newProfile,
        EclipseViewerState viewerState)
        : base(new object[] { null, diskPage, oldPage, oldSeqNumber, oldResult, oldProfile,
          newPage, newSeqNumber, newResult, newProfile, viewerState })
      {
        // Replaces the stored result lists with new List copies so the action keeps its own lists;
        // a null oldResult or newResult makes the List constructor throw.
        m_data[4] = new List<BarCodeResult>(oldResult);
        m_data[8] = new List<BarcodeDetected>(newResult);
      }

      /// <summary>
      /// Returns null instead of a resource text.
      /// </summary>
      protected override string CreateDescription()
      {
        return null;
      }
    }
    #endregion

    #region CutPagesAction
    
    /// <summary>
    /// Keeps the deleted-page data, which describes the removed pages, and adds the clipboard
    /// contents from before and after the cut.
    /// </summary>
    private class CutPagesAction : DeletePagesAction
    {
      public SortedList<int, List<DiskPage>> NewClipboard
      { get { return m_data[3] as SortedList<int, List<DiskPage>>; } }

      public object PreviousClipboard
      { get { return m_data[4]; } }

      public bool PreviousClipboardCopied
      { get { return (bool)m_data[5]; } }

      /// <summary>
      /// Appends the new clipboard, the previous clipboard and its copied flag to m_data after the
      /// base constructor's entries.
      /// </summary>
      public CutPagesAction(BatchState state,
        SortedList<int, List<DiskPage>> pages, SortedList<int, List<int>> pageNumbers, 
        SortedList<int, List<DiskPage>> newClip, object prevClip, bool prevClipCopied,
        EclipseViewerState viewerState)
        : base(state, pages, pageNumbers, viewerState)
      {
        m_data.Add(newClip);
        m_data.Add(prevClip);
        m_data.Add(prevClipCopied);
      }

      /// <summary>
      /// Counts the removed pages in Pages rather than the clipboard; one page gives its Number and
      /// its document key.
      /// </summary>
      protected override string CreateDescription()
      {
        int totalPages = 0;
        foreach (KeyValuePair<int, List<DiskPage>> item in Pages)
          totalPages += item.Value.Count;

        if (totalPages > 1)
          return string.Format(Properties.Resources.UndoableAction_CutPages, totalPages);

        return string.Format(Properties.Resources.UndoableAction_CutPage, Pages.Values[0][0].Number,
          Pages.Keys[0]);
      }
    }
    #endregion

    #endregion Nested Classes
  }
  #endregion
}
