/*
 * Event data the jobs manager raises about jobs, batches, documents, pages and index fields. Each
 * class only holds what its constructor is given, in properties with private setters that only the
 * constructors set. The abstract bases hold what several events share: a batch's job and batch
 * names, a whole DiskBatch, a list of document numbers, or pages grouped by document. Collections
 * are stored as the raiser passed them, so the raiser and every handler work on the same list
 * objects. The one exception is DocumentsChangedEventArgs, which copies its numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.Tools
{
    // The JobsManager's events. Documents are named by number; pages by document number with the
    // list of page numbers in it.

    #region Bases

    /// <summary>
    /// An event about a batch named by its job and its own name.
    /// </summary>
    public abstract class BatchNameEventArgs : EventArgs
    {
        /// <summary>
        /// Both names are stored as given; neither is checked for null or empty.
        /// </summary>
        protected BatchNameEventArgs(string jobName, string batchName)
        {
            JobName = jobName;
            BatchName = batchName;
        }

        public string JobName { get; private set; }

        public string BatchName { get; private set; }
    }

    /// <summary>
    /// A batch being loaded or closed, with how many images that takes.
    /// </summary>
    public abstract class BatchImagesEventArgs : BatchNameEventArgs
    {
        /// <summary>
        /// No range is checked on images, so zero or a negative count passes through unchanged.
        /// </summary>
        protected BatchImagesEventArgs(string jobName, string batchName, int images)
            : base(jobName, batchName)
        {
            Images = images;
        }

        public int Images { get; private set; }
    }

    /// <summary>
    /// Base for events that carry the whole DiskBatch object rather than its job and batch names,
    /// as BatchCreatedEventArgs and BatchStatusChangedEventArgs do.
    /// </summary>
    public abstract class BatchEventArgs : EventArgs
    {
        protected BatchEventArgs(DiskBatch batch)
        {
            Batch = batch;
        }

        public DiskBatch Batch { get; private set; }
    }

    /// <summary>
    /// Base for events that name documents by number; the list is kept as passed, so its order and
    /// any duplicates are the raiser's.
    /// </summary>
    public abstract class DocumentNumbersEventArgs : EventArgs
    {
        protected DocumentNumbersEventArgs(List<int> documentNumbers)
        {
            DocumentNumbers = documentNumbers;
        }

        public List<int> DocumentNumbers { get; private set; }
    }

    public abstract class PageNumbersEventArgs : EventArgs
    {
        /// <summary>
        /// A SortedList keeps document numbers ascending whatever order they were added in. For
        /// example, pages 2 and 5 of document 3 and page 1 of document 1 are listed with document 1
        /// first, then document 3.
        /// </summary>
        protected PageNumbersEventArgs(SortedList<int, List<int>> pages)
        {
            Pages = pages;
        }

        /// <summary>
        /// Page numbers by document number.
        /// </summary>
        public SortedList<int, List<int>> Pages { get; private set; }
    }

    #endregion

    #region Jobs

    /// <summary>
    /// Carries the job object just made, while JobDeletedEventArgs carries only a name.
    /// </summary>
    public class JobCreatedEventArgs : EventArgs
    {
        public JobCreatedEventArgs(DiskJob job)
        {
            Job = job;
        }

        public DiskJob Job { get; private set; }
    }

    public class JobDeletedEventArgs : EventArgs
    {
        public JobDeletedEventArgs(string jobName)
        {
            JobName = jobName;
        }

        public string JobName { get; private set; }
    }

    /// <summary>
    /// Every job with its batches.
    /// </summary>
    public class JobsListChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The dictionary is keyed by JobHeader, so a handler's lookups depend on how JobHeader
        /// compares as a key.
        /// </summary>
        public JobsListChangedEventArgs(Dictionary<JobHeader, List<BatchHeader>> jobs)
        {
            Jobs = jobs;
        }

        public Dictionary<JobHeader, List<BatchHeader>> Jobs { get; private set; }
    }

    /// <summary>
    /// The engine's ImageUpdatedEventArgs is stored as the same object, paired with the PageID of
    /// the page it concerns.
    /// </summary>
    public class JobImageUpdatedEventArgs : EventArgs
    {
        public JobImageUpdatedEventArgs(PageID pageID, ImageUpdatedEventArgs imageUpdated)
        {
            PageID = pageID;
            ImageUpdated = imageUpdated;
        }

        public PageID PageID { get; private set; }

        /// <summary>
        /// What the image engine told of the change.
        /// </summary>
        public ImageUpdatedEventArgs ImageUpdated { get; private set; }
    }

    #endregion

    #region Batches

    /// <summary>
    /// Carries no data; a handler learns only that the event happened.
    /// </summary>
    public class BatchClosedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Same data as BatchLoadingEventArgs; only the type tells a handler whether the batch is
    /// closing or loading.
    /// </summary>
    public class BatchClosingEventArgs : BatchImagesEventArgs
    {
        public BatchClosingEventArgs(string jobName, string batchName, int images)
            : base(jobName, batchName, images)
        {
        }
    }

    public class BatchLoadingEventArgs : BatchImagesEventArgs
    {
        public BatchLoadingEventArgs(string jobName, string batchName, int images)
            : base(jobName, batchName, images)
        {
        }
    }

    public class BatchDeletedEventArgs : BatchNameEventArgs
    {
        public BatchDeletedEventArgs(string jobName, string batchName)
            : base(jobName, batchName)
        {
        }
    }

    public class DocumentThumbnailImagesLoadedSavedEventArgs : BatchNameEventArgs
    {
        public DocumentThumbnailImagesLoadedSavedEventArgs(string jobName, string batchName)
            : base(jobName, batchName)
        {
        }
    }

    public class BatchCreatedEventArgs : BatchEventArgs
    {
        public BatchCreatedEventArgs(DiskBatch batch)
            : base(batch)
        {
        }
    }

    public class BatchStatusChangedEventArgs : BatchEventArgs
    {
        public BatchStatusChangedEventArgs(DiskBatch batch)
            : base(batch)
        {
        }
    }

    public class BatchRenamedEventArgs : EventArgs
    {
        /// <summary>
        /// OldBatch holds the header from before the rename and Batch the one after, so a handler
        /// can find its old entry and replace it.
        /// </summary>
        public BatchRenamedEventArgs(BatchHeader oldBatch, BatchHeader batch)
        {
            OldBatch = oldBatch;
            Batch = batch;
        }

        public BatchHeader OldBatch { get; private set; }

        public BatchHeader Batch { get; private set; }
    }

    /// <summary>
    /// Every job's batches, by job name.
    /// </summary>
    public class BatchesListChangedEventArgs : EventArgs
    {
        public BatchesListChangedEventArgs(Dictionary<string, List<BatchHeader>> batches)
        {
            Batches = batches;
        }

        public Dictionary<string, List<BatchHeader>> Batches { get; private set; }
    }

    public class BatchesRefreshedEventArgs : EventArgs
    {
        /// <summary>
        /// Neither collection is copied, and neither is checked for null.
        /// </summary>
        public BatchesRefreshedEventArgs(List<DiskBatch> batches, Dictionary<string, List<string>> sessionBatchNames)
        {
            Batches = batches;
            SessionBatchNames = sessionBatchNames;
        }

        public List<DiskBatch> Batches { get; private set; }

        /// <summary>
        /// The names of the batches in each job's session, by job name.
        /// </summary>
        public Dictionary<string, List<string>> SessionBatchNames { get; private set; }
    }

    /// <summary>
    /// The count of the batch's documents, or of its selected documents.
    /// </summary>
    public class BatchDocumentCountChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The same type serves both counts, so the number alone does not tell a handler which
        /// count it got; no range is checked.
        /// </summary>
        public BatchDocumentCountChangedEventArgs(int documentCount)
        {
            DocumentCount = documentCount;
        }

        public int DocumentCount { get; private set; }
    }

    /// <summary>
    /// The count of the batch's pages, or of its selected pages.
    /// </summary>
    public class BatchPageCountChangedEventArgs : EventArgs
    {
        public BatchPageCountChangedEventArgs(int pageCount)
        {
            PageCount = pageCount;
        }

        public int PageCount { get; private set; }
    }

    #endregion

    #region Documents

    public class CurrentDocumentChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries both the document that was current and the one that is now, so a handler does
        /// not need to remember the old one itself.
        /// </summary>
        public CurrentDocumentChangedEventArgs(DiskDocument oldDocument, DiskDocument newDocument)
        {
            OldDocument = oldDocument;
            NewDocument = newDocument;
        }

        public DiskDocument OldDocument { get; private set; }

        public DiskDocument NewDocument { get; private set; }
    }

    public class DocumentsChangedEventArgs : DocumentNumbersEventArgs
    {
        /// <summary>
        /// The numbers are copied into a new List, so later changes to the caller's list, which may
        /// be any IList such as an array, do not reach handlers. A null list throws here.
        /// </summary>
        public DocumentsChangedEventArgs(IList<int> documentNumbers)
            : base(new List<int>(documentNumbers))
        {
        }
    }

    public class DocumentsCreatedEventArgs : DocumentNumbersEventArgs
    {
        public DocumentsCreatedEventArgs(List<int> documentNumbers, SortedList<int, DiskDocument> documents)
            : base(documentNumbers)
        {
            // PageMap starts empty rather than null, so a handler can read it without checking.
            Documents = documents;
            PageMap = new SortedList<int, int>();
        }

        /// <summary>
        /// pageMap tells, for documents made from others' pages (split, merge undone), how the
        /// pages were mapped.
        /// </summary>
        public DocumentsCreatedEventArgs(List<int> documentNumbers, SortedList<int, int> pageMap)
            : base(documentNumbers)
        {
            // Documents starts empty here, as PageMap does in the other constructor, so the
            // collection a constructor does not take is never null.
            Documents = new SortedList<int, DiskDocument>();
            PageMap = pageMap;
        }

        public SortedList<int, DiskDocument> Documents { get; private set; }

        public SortedList<int, int> PageMap { get; private set; }
    }

    public class DocumentsDeletedEventArgs : DocumentNumbersEventArgs
    {
        public DocumentsDeletedEventArgs(List<int> documentNumbers, SortedList<int, int> pageMap)
            : base(documentNumbers)
        {
            // Unlike DocumentsCreatedEventArgs, no empty default is made; PageMap is whatever the
            // raiser passes.
            PageMap = pageMap;
        }

        public SortedList<int, int> PageMap { get; private set; }
    }

    public class DocumentsSelectedEventArgs : DocumentNumbersEventArgs
    {
        /// <summary>
        /// Selection and unselection carry the same data in separate types, so only the type tells
        /// which happened.
        /// </summary>
        public DocumentsSelectedEventArgs(List<int> documentNumbers)
            : base(documentNumbers)
        {
        }
    }

    public class DocumentsUnselectedEventArgs : DocumentNumbersEventArgs
    {
        public DocumentsUnselectedEventArgs(List<int> documentNumbers)
            : base(documentNumbers)
        {
        }
    }

    #endregion

    #region Pages

    public class PageCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// The thumbnail Image is stored by reference, so the raiser and handlers share the same
        /// object.
        /// </summary>
        public PageCreatedEventArgs(int documentNumber, DiskPage page, Image thumbnail)
        {
            DocumentNumber = documentNumber;
            Page = page;
            Thumbnail = thumbnail;
        }

        public int DocumentNumber { get; private set; }

        public DiskPage Page { get; private set; }

        public Image Thumbnail { get; private set; }
    }

    public class PagesChangedEventArgs : PageNumbersEventArgs
    {
        /// <summary>
        /// The four page events share the same data, grouped by document; only the type tells a
        /// change, deletion, selection or unselection apart.
        /// </summary>
        public PagesChangedEventArgs(SortedList<int, List<int>> pages)
            : base(pages)
        {
        }
    }

    public class PagesDeletedEventArgs : PageNumbersEventArgs
    {
        public PagesDeletedEventArgs(SortedList<int, List<int>> pages)
            : base(pages)
        {
        }
    }

    public class PagesSelectedEventArgs : PageNumbersEventArgs
    {
        public PagesSelectedEventArgs(SortedList<int, List<int>> pages)
            : base(pages)
        {
        }
    }

    public class PagesUnselectedEventArgs : PageNumbersEventArgs
    {
        public PagesUnselectedEventArgs(SortedList<int, List<int>> pages)
            : base(pages)
        {
        }
    }

    #endregion

    #region Index fields

    public class IndexFieldSettingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// ChangedType holds one value of IndexFieldSettingChangedType, telling which kind of
        /// setting change happened.
        /// </summary>
        public IndexFieldSettingChangedEventArgs(IndexFieldSettingChangedType changedType)
        {
            ChangedType = changedType;
        }

        public IndexFieldSettingChangedType ChangedType { get; private set; }
    }

    public class IndexValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Guid.Empty when all the current document's values may have changed.
        /// </summary>
        public IndexValueChangedEventArgs(Guid indexFieldID)
        {
            IndexFieldID = indexFieldID;
        }

        public Guid IndexFieldID { get; private set; }
    }

    #endregion
}
