/*
 * Defines the undoable actions that JobsManager records for batch edits such as scanning,
 * importing, merging, pasting, splitting and setting index values. Every action passes its
 * constructor arguments to UndoableBatchAction, which keeps them as one positional list. Slot 0
 * holds the BatchState, the last slot holds the viewer state, and typed properties read the slots
 * in between by fixed index. Each concrete action builds its label by overriding
 * CreateDescription, which counts or reads those stored values and formats them into a resource
 * string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Shared;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement.Properties;


namespace Galtarix.Eclipse.JobsManagement
{
    partial class JobsManager
    {
        /// <summary>
        /// Limits of 10 documents and 100 pages; being static readonly rather than const, they are
        /// read at run time instead of being copied into each use.
        /// </summary>
        internal static readonly int MaximumDemoDocuments = 10;
        internal static readonly int MaximumDemoPages = 100;

        #region Classic actions

        /// <summary>
        /// Groups several steps of one scan into a single undo entry, and labels it from what the
        /// steps contain.
        /// </summary>
        private class ScanAction : UndoableBatchAction
        {
            /// <summary>
            /// Zero unless one of the two longer constructors supplies a count.
            /// </summary>
            private int _vrsDeletedPageCount = 0;

            public List<Object> ScannedItems
            {
                // Slot 1 is a copy of the list given to the constructor, so later changes to the
                // caller's list do not affect it.
                get { return this.m_data[1] as List<Object>; }
            }

            public int VRSDeletedPageCount
            {
                get { return _vrsDeletedPageCount; }
            }

            public ScanAction(BatchState state, List<Object> items, EclipseViewerState viewerState)
                : base(state, new List<Object>(items), viewerState)
            {
            }

            public ScanAction(BatchState state, List<Object> items, int vrsDeletedPageCount, EclipseViewerState viewerState)
                : base(state, new List<Object>(items), viewerState)
            {
                _vrsDeletedPageCount = vrsDeletedPageCount;
            }

            public ScanAction(BatchState state, List<Object> items, int vrsDeletedPageCount, EclipseViewerState viewerState, bool isHidden)
                : base(state, new List<Object>(items), viewerState)
            {
                _vrsDeletedPageCount = vrsDeletedPageCount;
                // A hidden action keeps this flag for the base class; the description logic
                // ignores it.
                this.IsHidden = isHidden;
            }

            /// <summary>
            /// Counts each kind of stored item, then picks one message in this order: rescans, then
            /// pages only, then documents without a batch, then a new batch.
            /// </summary>
            protected override string CreateDescription()
            {
                // Initialize the counters
                int batchNumber = 0;
                int documentNumber = 0;
                int pageNumber = 0;
                int rescanPageNumber = 0;
                int deletedPageNumber = 0;
                // Each document, scan or rescan item overwrites this, so the last such item in the
                // list supplies the number shown in single-item messages.
                int singleItemNumber = 0;
                string batchName = String.Empty;
                string jobName = String.Empty;

                foreach (Object item in ScannedItems)
                {
                    if (item is DiskBatch)
                    {
                        // Create batch
                        batchNumber++;
                        batchName = (item as DiskBatch).Name;
                        // The name and job come from the last DiskBatch seen, which the batch
                        // message uses.
                        jobName = (item as DiskBatch).OfJob.Name;

                    }
                    else if (item is CreateDocumentAction)
                    {
                        // Create doc
                        documentNumber += (item as CreateDocumentAction).DocumentNumbers.Count;
                        // Each document item must carry at least one number, because the first one
                        // is read.
                        singleItemNumber = (item as CreateDocumentAction).DocumentNumbers[0];
                    }
                    else if (item is ScanPagesAction)
                    {
                        // Scan page
                        foreach (KeyValuePair<int, List<int>> aPage in (item as ScanPagesAction).PageNumbers)
                        {
                            pageNumber += aPage.Value.Count;
                        }
                        // Keys[0] is the smallest key of the sorted list, so the message names the
                        // lowest entry of this scan.
                        singleItemNumber = (item as ScanPagesAction).PageNumbers.Keys[0];
                    }
                    else if (item is RescanPagesAction)
                    {
                        // Rescan page
                        rescanPageNumber++;
                        // A rescan counts as one page, whatever its page holds.
                        singleItemNumber = (item as RescanPagesAction).DiskPage.OfDocument.Number;
                    }
                    else if (item is DeletePagesAction)
                    {
                        foreach (KeyValuePair<int, List<int>> aPage in (item as DeletePagesAction).PageNumbers)
                        {
                            // Deleted pages only choose between the two multi-page message forms;
                            // they never change the counts shown.
                            deletedPageNumber += aPage.Value.Count;
                        }
                    }
                }

                // Merge the rescan pages with scanned pages when multifeed
                if (rescanPageNumber > 0)
                {
                    // Multifeed
                    if (pageNumber > 0)
                    {
                        // Example: 2 newly scanned pages plus 1 rescan give a multifeed message
                        // with 3.
                        return string.Format(Resources.UndoableAction_RescanPagesMultifeed, pageNumber + rescanPageNumber);
                    }
                    // Rescan all
                    else
                    {
                        return string.Format(Resources.UndoableAction_RescanPages, rescanPageNumber);
                    }
                }

                // Scan pages only
                if (documentNumber == 0)
                {
                    // Scan one page
                    if (pageNumber == 1)
                    {
                        // Reached only with no documents and exactly one scanned page, for example
                        // a single page added to an existing document.
                        return string.Format(Resources.UndoableAction_ScanPage, singleItemNumber);
                    }
                    // Scan multiple pages
                    if(deletedPageNumber == 0)
                    {
                        // With no documents and no deletions; for example 4 pages whose lowest key
                        // is 2 format as (4, 2).
                        return string.Format(Resources.UndoableAction_ScanPages, pageNumber, singleItemNumber);
                    }
                    // Scan multiple pages multifeed
                    return string.Format(Resources.UndoableAction_ScanPagesMultifeed, pageNumber, singleItemNumber);
                }

                // Create a new batch and scan pages and create documents
                if (batchNumber == 0)
                {
                    // Create and scan with only one document
                    if (documentNumber == 1)
                    {
                        // With one document, its number comes before the page count, unlike the
                        // plural form, which starts with the document count.
                        return string.Format(Resources.UndoableAction_ScanPagesAndDoc, singleItemNumber, pageNumber);
                    }
                    // Create and scan with many documents
                    return string.Format(Resources.UndoableAction_ScanPagesAndDocs, documentNumber, pageNumber);
                }

                // Create a batch, create documents and scan pages
                return string.Format(Resources.UndoableAction_ScanPagesAndDocsAndBatch, batchName, documentNumber, pageNumber, jobName);
            }
        }

        /// <summary>
        /// Reuses the stored item list of ScanAction, but its description looks only at page-scan
        /// items.
        /// </summary>
        private class ImportAction : ScanAction
        {
            /// <summary>
            /// The items are copied here and copied again by the ScanAction constructor.
            /// </summary>
            public ImportAction(BatchState state, List<Object> items, EclipseViewerState viewerState)
                : base(state, new List<Object>(items), viewerState)
            {
            }

          

            protected override string CreateDescription()
            {
                // Initialize the counters
                int pageNumber = 0;
                int pageOnDoc = 0;

                foreach (object item in ScannedItems)
                {
                    if (item is ScanPagesAction)
                    {
                        // Scan page
                        foreach (KeyValuePair<int, List<int>> aPage in (item as ScanPagesAction).PageNumbers)
                        {
                            pageNumber += aPage.Value.Count;
                        }
                        // Keeps the smallest key of the last page-scan item; if there is no such
                        // item it stays 0.
                        pageOnDoc = (item as ScanPagesAction).PageNumbers.Keys[0];
                    }
                }

                // Exactly one imported page uses the singular message; every other total, 0
                // included, uses the plural one.
                if (pageNumber == 1)
                {
                    // PageOnDoc is the number of page on document to be canceled.
                    return string.Format(Resources.UndoableAction_ImportPage, pageOnDoc);
                }

                return string.Format(Resources.UndoableAction_ImportPages, pageNumber, pageOnDoc);
            }
        }

        /// <summary>
        /// Stores the source document numbers, the destination number, a sorted page map, and the
        /// documents removed by the merge, in slots 1 to 4.
        /// </summary>
        private class MergeDocumentsAction : UndoableBatchAction
        {
            public List<int> SourceDocumentNumbers
            {
                get { return this.m_data[1] as List<int>; }
            }

            public int DestinationDocumentNumber
            {
                // This is an unboxing cast, so it needs an int in slot 2; the list properties use
                // 'as' and give null for a wrong type.
                get { return (int)this.m_data[2]; }
            }

            public SortedList<int, int> PageMap
            {
                get { return this.m_data[3] as SortedList<int, int>; }
            }

            /// <summary>
            /// The removed documents are stored as objects keyed by number, so an undo can bring
            /// them back.
            /// </summary>
            public SortedList<int, DiskDocument> DeletedDocuments
            {
                get { return this.m_data[4] as SortedList<int, DiskDocument>; }
            }

            public MergeDocumentsAction(BatchState state, List<int> sourceDocNumbers, int destinationDocNumber, SortedList<int, int> pageMap, SortedList<int, DiskDocument> deletedDocs, EclipseViewerState viewerState)
                : base(state, sourceDocNumbers, destinationDocNumber, pageMap, deletedDocs, viewerState)
            {
            }

            protected override string CreateDescription()
            {
                return String.Format(Resources.UndoableAction_MergeDocuments, SourceDocumentNumbers.Count, DestinationDocumentNumber);
            }
        }

        /// <summary>
        /// Wraps several document merges into one undo step.
        /// </summary>
        private class MergeSegmentsAction : UndoableBatchAction
        {
            public ReadOnlyCollection<MergeDocumentsAction> Actions
            {
                // A new read-only wrapper is made on each call; the stored list itself is not
                // copied.
                get { return ((List<MergeDocumentsAction>)this.m_data[1]).AsReadOnly(); }
            }

            public MergeSegmentsAction(BatchState state, List<MergeDocumentsAction> actions, EclipseViewerState viewerState)
                : base(state, actions, viewerState)
            {
            }

            protected override string CreateDescription()
            {
                int count = this.Actions.Count;
                // With one merge its own description is reused; the list must hold at least one
                // merge, since index 0 is read.
                if (count <= 1)
                {
                    return this.Actions[0].Description;
                }
                // The count is passed twice because the resource string can use it in two places.
                return String.Format(Resources.UndoableAction_MergeSegments, count, count);
            }
        }

        /// <summary>
        /// Builds on page deletion with the pages that were pasted, plus the clipboard content and
        /// copy flag from before the paste, and a separate deletion action.
        /// </summary>
        private class PastePagesAction : DeletePagesAction
        {
            public readonly Object PreviousClipboard;
            /// <summary>
            /// Kept beside PreviousClipboard so that the clipboard's earlier state can be described
            /// completely.
            /// </summary>
            public readonly bool PreviousClipboardCopied;
            public readonly DeletePagesAction DeletePagesAction;

            public PastePagesAction(BatchState state, SortedList<int, List<DiskPage>> pages, SortedList<int, List<int>> pageNumbers, Object prevClip, bool prevClipCopied, DeletePagesAction deletePagesAction, EclipseViewerState viewerState)
                : base(state, pages, pageNumbers, viewerState)
            {
                this.DeletePagesAction = deletePagesAction;
                this.PreviousClipboard = prevClip;
                this.PreviousClipboardCopied = prevClipCopied;
            }

            /// <summary>
            /// Adds up the pages over all documents in Pages, then takes the lowest key of
            /// PageNumbers as the place to report.
            /// </summary>
            protected override string CreateDescription()
            {
                int pageCount = 0;
                foreach (KeyValuePair<int, List<DiskPage>> aDoc in this.Pages)
                {
                    pageCount += aDoc.Value.Count;
                }

                // Example: pages 3 and 4 pasted into document 2 give a total of 2, so the plural
                // form with (2, 2) is used.
                if (pageCount > 1)
                {
                    return String.Format(Resources.UndoableAction_PastePages, pageCount, PageNumbers.Keys[0]);
                }
                else
                {
                    return String.Format(Resources.UndoableAction_PastePage, PageNumbers.Keys[0]);
                }
            }
        }

        /// <summary>
        /// Records a split of one document at one page, in slots 1 and 2.
        /// </summary>
        private class SplitDocumentAction : UndoableBatchAction
        {
            public int DocumentNumber
            {
                get { return (int)this.m_data[1]; }
            }

            public int PageNumber
            {
                get { return (int)this.m_data[2]; }
            }

            public SplitDocumentAction(BatchState state, int docNumber, int pageNumber, EclipseViewerState viewerState)
                : base(state, docNumber, pageNumber, viewerState)
            {
            }

            protected override string CreateDescription()
            {
                return String.Format(Resources.UndoableAction_SplitDocument, DocumentNumber, PageNumber);
            }
        }

        private partial class SplitDocumentsAction : UndoableBatchAction
        {
            /// <summary>
            /// Slot 1 holds the single splits that this one undo step combines.
            /// </summary>
            public ReadOnlyCollection<SplitDocumentAction> Actions
            {
                get { return ((List<SplitDocumentAction>)this.m_data[1]).AsReadOnly(); }
            }

            public SplitDocumentsAction(BatchState state, List<SplitDocumentAction> actions, EclipseViewerState viewerState)
                : base(state, actions, viewerState)
            {
            }
        }

        /// <summary>
        /// Stores the old and new text of one field plus full snapshots of the document's index
        /// values from before and after, in slots 1 to 7.
        /// </summary>
        private class SetIndexValueAction : UndoableBatchAction
        {
            public string PreviousValue
            {
                get { return (string)this.m_data[1]; }
            }

            public string NewValue
            {
                get { return (string)this.m_data[2]; }
            }

            public Guid FieldId
            {
                get { return (Guid)this.m_data[3]; }
            }

            public string FieldLabel
            {
                get { return (string)this.m_data[4]; }
            }

            public int DocumentNumber
            {
                get { return (int)this.m_data[5]; }
            }

            /// <summary>
            /// The snapshot is keyed by field id; the cast gives an error if slot 6 holds a
            /// different type.
            /// </summary>
            public SortedList<Guid, string> OldIndexValues
            {
                get { return (SortedList<Guid, string>)this.m_data[6]; }
            }

            public SortedList<Guid, string> NewIndexValues
            {
                get { return (SortedList<Guid, string>)this.m_data[7]; }
            }

            public SetIndexValueAction(BatchState state, string prevValue, string newValue, Guid fieldId, string fieldLabel, int docNumber, SortedList<Guid, string> oldIndexValues, SortedList<Guid, string> newIndexValues, EclipseViewerState viewerState)
                : base(state, prevValue, newValue, fieldId, fieldLabel, docNumber, oldIndexValues, newIndexValues, viewerState)
            {
            }

            protected override string CreateDescription()
            {
                // Only the new value, the field label and the document number appear in the label;
                // the old value is kept for undoing.
                return String.Format(Resources.UndoableAction_SetIndexValue, NewValue, FieldLabel, DocumentNumber);
            }
        }
        #endregion

        #region Abstract undoable action

        /// <summary>
        /// Undoable batch action is the base class for all the undoable actions
        /// in the application. It holds the state of the batch to return to.
        /// </summary>
        private abstract class UndoableBatchAction : CompleteUndoableAction
        {
            /// <summary>
            /// Positional storage for every subclass, whose properties depend on the order of the
            /// constructor arguments.
            /// </summary>
            protected List<Object> m_data;

            /// <summary>
            /// The last argument goes to the base class as the viewer state; 'as' hands it null if
            /// that argument is not a viewer state.
            /// </summary>
            public UndoableBatchAction(params Object[] data)
                : base(data[data.Length - 1] as EclipseViewerState)
            {
                // The whole argument array is copied, the viewer state included, so payload slots
                // start at 1 and end one before the last.
                this.m_data = new List<object>(data);
            }

            public BatchState BatchState
            {
                // Gives null if slot 0 does not hold a BatchState.
                get { return this.m_data[0] as BatchState; }
            }
        }
        #endregion
    }
}
