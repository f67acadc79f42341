/*
 * Keeps an in-memory cache of page thumbnails for the current batch, keyed by output file name,
 * and tracks a visual range of the pages the UI has most recently asked for. Cache misses in
 * GetThumbnailBuffer are queued to the thread pool, where the thumbnail file is loaded from local
 * storage or generated again; _requestingList tracks these in-flight requests and throttles them.
 * A background thread then pre-loads pages inside the visual range and up to AutoCachingItemCount
 * pages on each side of it, giving way whenever foreground requests, scanning, clipboard or
 * undo/redo work is active. When the cache reaches Capacity, up to ItemsTobeRemovedCount of the
 * entries with the oldest LastAccessedDataTime are evicted. Changing Batch or calling
 * CorrectVisualRange pauses the background work and waits for in-flight requests before touching
 * shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
    public class ThumbDbManager : IDisposable
    {
        //================================================================================
        // Embed class
        //================================================================================
        private class RequestDataInfo
        {
            private DiskPage _page;

            /// <summary>
            /// JobName and BatchPath are copied from the batch when the request is queued, so the
            /// worker reads them from here rather than from the batch.
            /// </summary>
            public string JobName { get; set; }
            public string BatchPath { get; set; }
            public string OutputFileName { get; private set; }
            public PageID PageId { get; private set; }
            /// <summary>
            /// Assigning a non-null page also derives OutputFileName, the cache key, and PageId
            /// from it; assigning null leaves both of them as they were.
            /// </summary>
            public DiskPage Page
            {
                get { return _page; }
                set
                {
                    _page = value;
                    if (_page != null)
                    {
                        OutputFileName = Page.PageInfo.Page.OutputImage.Filename;
                        PageId = new PageID(_page.OfDocument.Number, _page.PageInfo.Number);
                    }
                }
            }
        }

        /// <summary>
        /// Any type the formatter asks this binder to resolve is refused with a
        /// SerializationException, which LoadThumbnailBufferFromFile catches, leaving its result
        /// null.
        /// </summary>
        private sealed class RejectAllTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new SerializationException("Unexpected type in thumbnail file.");
            }
        }

        //================================================================================
        // Properties
        //================================================================================
        private bool SkipAutoCache
        {
            // True when pre-loading must not run or must stop: no batch, any foreground thumbnail
            // request in flight, no visual range yet, a pause requested, or a scan, copy, cut,
            // paste, undo or redo in progress. It is checked again after every step below, so this
            // work gives way within one step.
            get
            {
                return _batch == null ||
                        _requestingList.Count > 0 ||
                        _visualRange.IsEmpty() ||
                        _autoCacheBgThread.PauseRequested ||
                        EclipseScanManager.GetInstance().CurrentScanMode != ScanMode.NONE ||
                        JobsManager.GetInstance().IsCopying ||
                        JobsManager.GetInstance().IsCutting ||
                        JobsManager.GetInstance().IsPasting ||
                        UndoRedoManager.GetInstance().IsRedoing ||
                        UndoRedoManager.GetInstance().IsUndoing;
            }
        }
        //================================================================================
        // Main
        //================================================================================
        private void AutoCacheThreadProc(object data)
        {
            // Runs on _autoCacheBgThread. It gathers pages around the visual range, drops those
            // already cached, fetches their thumbnails, loads the buffers, and stores them only if
            // the range did not move meanwhile.
            if (SkipAutoCache)
                return;

            AutoCacheRunning = true;
            try
            {
                // Looks up to AutoCachingItemCount pages forward from the last visible page and
                // the same number backward from the first; a null result means the walk threw.
                var nextPages = GetNextPages(_visualRange.Last.PageID, AutoCachingItemCount);
                if (SkipAutoCache)
                    return;

                var prevPages = GetPreviousPages(_visualRange.First.PageID, AutoCachingItemCount);
                if (SkipAutoCache)
                    return;

                // Counts the visible pages, inclusive, so the walk below starts at First and
                // covers the range. Example: First (1,3) and Last (1,7) give 5. A result of -1
                // signals an exception.
                int visualRangeItemCount = GetPageCountInRange(_visualRange.First.PageID, _visualRange.Last.PageID);
                if (visualRangeItemCount < 0 || SkipAutoCache)
                    return;

                // GetNextPages skips its start page, so this set begins one page after First.
                var pages = GetNextPages(_visualRange.First.PageID, visualRangeItemCount);
                if (nextPages == null || prevPages == null || pages == null || SkipAutoCache)
                    return;

                // Removes keys already in the cache from each set in place, so only missing
                // thumbnails are fetched and loaded.
                RemoveCachedPages(nextPages);
                if (SkipAutoCache)
                    return;

                RemoveCachedPages(prevPages);
                if (SkipAutoCache)
                    return;

                RemoveCachedPages(pages);
                if (SkipAutoCache)
                    return;

                // Asks storage for each thumbnail, so that PrepareCacheData can then find the
                // files at their local paths.
                GetPageThumbnails(nextPages);
                if (SkipAutoCache)
                    return;

                GetPageThumbnails(prevPages);
                if (SkipAutoCache)
                    return;

                GetPageThumbnails(pages);
                if (SkipAutoCache)
                    return;

                // Loads the buffers into a separate list first, so _cacheData is locked only for
                // the short insert loop.
                List<KeyValuePair<string, CacheItemInfo>> cacheDataList = PrepareCacheData(nextPages);
                if (SkipAutoCache)
                    return;

                cacheDataList.AddRange(PrepareCacheData(prevPages));
                if (SkipAutoCache)
                    return;

                cacheDataList.AddRange(PrepareCacheData(pages));
                if (SkipAutoCache)
                    return;

                // If UpdateVisualRange moved the range during this pass, the loaded buffers are
                // discarded and the pause below is skipped. Monitor locks are re-entrant, so
                // AddToCache can take _lckCacheData again inside this block.
                if (!VisualRangeChanged)
                {
                    lock (_lckCacheData)
                    {
                        foreach (var cacheItem in cacheDataList)
                        {
                            AddToCache(cacheItem.Key, cacheItem.Value);
                        }
                    }
                    // Pauses itself after a complete pass; setting VisualRangeChanged to true
                    // resumes the thread.
                    _autoCacheBgThread.Pause();
                }
                else
                {
                    VisualRangeChanged = false;
                }
            }
            catch
            {
                //NoOp
            }
            finally
            {
                // Cleared even on an early return or an exception, because the Batch setter waits
                // for this flag to drop.
                AutoCacheRunning = false;
            }
        }

        //================================================================================
        // Interfrace
        //================================================================================
        public bool AutoCacheRunning { get; private set; }
        /// <summary>
        /// Replacing the batch pauses pre-loading and makes queued requests drop out through
        /// _bBatchChanging. It then waits for in-flight work to finish before switching and
        /// clearing the cache.
        /// </summary>
        public DiskBatch Batch
        {
            get { return _batch; }
            set
            {
                _autoCacheBgThread.Pause();

                _bBatchChanging = true;
                // A null batch is stored at once so that SkipAutoCache aborts a running pass early
                // instead of the loop below waiting for it to finish.
                if (value == null)
                {
                    _batch = value;
                }

                // Polls every 250 ms until no request is in flight and no pre-loading pass is
                // running, so no worker adds thumbnails from the old batch after the clear.
                while (_requestingList.Count > 0 || AutoCacheRunning)
                {
                    Thread.Sleep(250);
                }
                _batch = value;
                // Also empties the visual range, so pre-loading stays idle until the next cache
                // hit or loaded thumbnail sets a new range.
                ClearCache();
                _bBatchChanging = false;
            }
        }
        public int Capacity { get; set; }
        public int VisualRangeItemCount { get; set; }
        public int AutoCachingItemCount { get; set; }
        public int ItemsTobeRemovedCount { get; set; }
        public int MaxRequestingList { get; set; }

        /// <summary>
        /// Counts entries without taking _lckCacheData.
        /// </summary>
        public int Size { get { return _cacheData.Count; } }

        private bool _disposed;
        private readonly BackgroundThread _autoCacheBgThread;
        /// <summary>
        /// Maps output file name to its cached thumbnail; writers take _lckCacheData.
        /// </summary>
        private readonly Dictionary<string, CacheItemInfo> _cacheData;
        /// <summary>
        /// First and Last page of the region the UI has asked for, kept in document/page order;
        /// empty until the first cache hit or loaded thumbnail.
        /// </summary>
        private readonly PageRange _visualRange;
        /// <summary>
        /// Output file names whose thumbnail requests are queued or running; guarded by _lckObject,
        /// and its size is what throttles RequestThumbnailBuffer.
        /// </summary>
        private readonly List<string> _requestingList;
        /// <summary>
        /// While set, queued thumbnail requests return without loading anything.
        /// </summary>
        private bool _bBatchChanging;

        private bool _visualRangeChanged;
        private DiskBatch _batch;

        /// <summary>
        /// Setting this to true also resumes the background thread; AutoCacheThreadProc clears it
        /// when a pass finds the range has moved.
        /// </summary>
        private bool VisualRangeChanged
        {
            get { return _visualRangeChanged; }
            set
            {
                _visualRangeChanged = value;
                if (value)
                {
                    _autoCacheBgThread.Resume();
                }
            }
        }
        //================================================================================
        // New & delete
        //================================================================================

        static ThumbDbManager _instance;
        /// <summary>
        /// Created lazily on first access; Exit disposes it, which stops the background thread.
        /// </summary>
        public static ThumbDbManager Instance
        {
            get { return _instance ?? (_instance = new ThumbDbManager()); }
        }

        public static void Exit()
        {
            if (_instance != null)
                _instance.Dispose();
        }

        public ThumbDbManager()
        {
            // Sets only the numeric limits, so it can run before the collections exist.
            Initialize();

            // initialize members
            _cacheData = new Dictionary<string, CacheItemInfo>();
            _visualRange = new PageRange();
            _requestingList = new List<string>();

            // thumbnail cache thread
            _autoCacheBgThread = new BackgroundThread
            {
                ThreadProc = AutoCacheThreadProc,
                Name = "AutoCacheThumbnailBgThread"
            };
            // Started last because AutoCacheThreadProc reads _visualRange, _requestingList and the
            // cache, which must be created first.
            _autoCacheBgThread.Start(null);
        }
        ~ThumbDbManager()
        {
            Dispose(false);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Release all managed resources.
                if (disposing)
                {
                    // Empties the cache and visual range before stopping the background thread.
                    ClearCache();
                    _autoCacheBgThread.Stop();
                    GC.SuppressFinalize(this);
                }
                // Release all unmanaged resources.
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        //================================================================================
        // Interfaces
        //================================================================================
        public byte[] GetThumbnailBuffer(DiskPage page)
        {
            // Only output images whose path ends in "tif", compared without case, get thumbnails;
            // any other path, or no batch, returns null.
            string outputImagePath = page.PageInfo.Page.OutputImage.Filename;
            if (!outputImagePath.ToLower().EndsWith("tif") || Batch == null)
            {
                return null;
            }
            try
            {
                // A hit returns the buffer, whose getter refreshes its access time, and widens the
                // visual range to cover this page.
                if (_cacheData.ContainsKey(outputImagePath))
                {
                    var pageId = new PageID(page.OfDocument.Number, page.PageInfo.Number);
                    UpdateVisualRange(pageId, outputImagePath);
                    return _cacheData[outputImagePath].Buffer;
                }
                // A miss queues an asynchronous load and returns null; the caller gets the buffer
                // on a later call once the worker has cached it. This call can block while
                // MaxRequestingList requests are in flight.
                RequestThumbnailBuffer(page);
            }
            catch
            {
                //NoOp
            }
            return null;
        }

        /// <summary>
        /// Re-resolves both range endpoints from their stored output file names, so the range
        /// follows the same images if their document or page numbers changed. A name that is no
        /// longer found gives PageIDExt.Empty.
        /// </summary>
        public void CorrectVisualRange()
        {
            try
            {
                _autoCacheBgThread.Pause();
                _bBatchChanging = true;
                // Waits for in-flight requests to drain in 20 ms steps; while _bBatchChanging is
                // set, queued ones finish at once without loading.
                while (_requestingList.Count > 0)
                {
                    Thread.Sleep(20);
                }
                _visualRange.Last.PageID = FindPageId(_visualRange.Last.OutputFileName);
                _visualRange.First.PageID = FindPageId(_visualRange.First.OutputFileName);
                _bBatchChanging = false;
                // Resumes the background thread so pre-loading runs for the corrected range.
                VisualRangeChanged = true;
            }
            catch
            {
                //NoOp
            }
        }
        //================================================================================
        // Function
        //================================================================================
        private bool IsCacheFull()
        {
            // Capacity counts entries, not bytes.
            return Size >= Capacity;
        }

        /// <summary>
        /// The three locks are static, so they are shared by every instance. _lckObject guards
        /// _requestingList, _lckCacheData guards _cacheData and _visualRange, and _lckFullCache
        /// makes only one caller evict at a time.
        /// </summary>
        private static object _lckObject = new object();
        private static object _lckCacheData = new object();
        private static object _lckFullCache = new object();

        /// <summary>
        /// An existing key is replaced in place. A new key first triggers eviction when the cache
        /// is full, then is added.
        /// </summary>
        private void AddToCache(string key, CacheItemInfo cacheItemInfo)
        {
            if (_cacheData.ContainsKey(key))
            {
                lock (_lckCacheData)
                {
                    _cacheData[key] = cacheItemInfo;
                }
            }
            else
            {
                if (IsCacheFull())
                {
                    lock (_lckFullCache)
                    {
                        // Checked again after taking the lock, so callers that queued behind the
                        // first evictor do not evict a second batch.
                        if (IsCacheFull())
                        {
                            IEnumerable<string> itemKeysForRemove;

                            lock (_lckCacheData)
                            {
                                // The keys are collected into a list here, so the removal loop
                                // below does not enumerate the cache outside _lckCacheData.
                                itemKeysForRemove = FindRemoveableItems();
                            }
                            // FindRemoveableItems returns null while the visual range is empty;
                            // then nothing is evicted and the add below still goes ahead.
                            if (itemKeysForRemove != null)
                            {
                                foreach (var itemKey in itemKeysForRemove)
                                {
                                    RemoveFromCache(itemKey);
                                }
                            }
                        }
                    }
                }

                lock (_lckCacheData)
                {
                    _cacheData.Add(key, cacheItemInfo);
                }
            }
        }

        private void RemoveFromCache(string key)
        {
            lock (_lckCacheData)
            {
                if (_cacheData.ContainsKey(key))
                {
                    _cacheData.Remove(key);
                }
            }
        }

        /// <summary>
        /// Also resets the visual range, since its pages belong to the cached set.
        /// </summary>
        private void ClearCache()
        {
            lock (_lckCacheData)
            {
                _cacheData.Clear();
                _visualRange.SetEmpty();
            }
        }

        /// <summary>
        /// Steps forward from pageId, excluding pageId itself, across document boundaries, and
        /// collects up to count pages keyed by output file name. Example: starting at (1,3) in a
        /// 5-page first document with count 4 yields (1,4), (1,5), (2,1) and (2,2).
        /// </summary>
        private Dictionary<string, DiskPage> GetNextPages(PageID pageId, int count)
        {
            try
            {
                Dictionary<string, DiskPage> pages = new Dictionary<string, DiskPage>();

                int i = 0;
                while (i < count)
                {
                    pageId.PageNumber++;
                    if (Batch.GetDocument(pageId.DocumentNumber).PageCount >= pageId.PageNumber)
                    {
                        DiskPage page = Batch.GetDocument(pageId.DocumentNumber).GetPage(pageId.PageNumber);
                        pages.Add(page.OutputFileName, page);
                        i++;
                    }
                    else
                    {
                        // Page 0 in the next document, so the increment at the top of the loop
                        // lands on page 1.
                        pageId.PageNumber = 0;
                        pageId.DocumentNumber++;
                        // Documents are numbered from 1, so the walk ends once the number passes
                        // DocumentCount, returning fewer than count pages.
                        if (Batch.DocumentCount < pageId.DocumentNumber)
                            break;
                    }
                }
                return pages;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                // Any failure, including a duplicate output file name or no batch, yields null,
                // which makes AutoCacheThreadProc abandon its pass.
                return null;
            }
        }

        /// <summary>
        /// Steps backward from pageId, excluding pageId itself, and collects up to count pages
        /// keyed by output file name. It stops before document 0.
        /// </summary>
        private Dictionary<string, DiskPage> GetPreviousPages(PageID pageId, int count)
        {
            try
            {
                Dictionary<string, DiskPage> pages = new Dictionary<string, DiskPage>();

                int i = 0;
                while (i < count)
                {
                    pageId.PageNumber--;
                    if (pageId.PageNumber > 0)
                    {
                        DiskPage page = Batch.GetDocument(pageId.DocumentNumber).GetPage(pageId.PageNumber);
                        pages.Add(page.OutputFileName, page);
                        i++;
                    }
                    else
                    {
                        pageId.DocumentNumber--;
                        if (pageId.DocumentNumber <= 0)
                            break;
                        // The page number is set to the previous document's PageCount before the
                        // next loop step decrements it again.
                        pageId.PageNumber = Batch.GetDocument(pageId.DocumentNumber).PageCount;
                    }
                }
                return pages;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Scans every page of every document in order; the first match wins, and no match returns
        /// PageIDExt.Empty.
        /// </summary>
        private PageID FindPageId(string outputFileName)
        {
            foreach (var document in Batch.Documents)
            {
                foreach (var page in document.Pages)
                {
                    if (page.OutputFileName == outputFileName)
                    {
                        return new PageID(document.Number, page.Number);
                    }
                }
            }
            return PageIDExt.Empty;
        }

        /// <summary>
        /// Resolves a file name through indexTable and fills the table with every page it passes
        /// while scanning, so later lookups in the same table skip the scan. The scan runs from the
        /// first or the last page, as searchForward chooses; no match returns PageIDExt.Empty.
        /// </summary>
        private PageID FindPageIdAndIndexing(string outputFileName, Dictionary<string, PageID> indexTable, bool searchForward)
        {
            if (indexTable.ContainsKey(outputFileName))
            {
                return indexTable[outputFileName];
            }

            if (searchForward)
            {
                // From front
                foreach (var document in Batch.Documents)
                {
                    foreach (var page in document.Pages)
                    {
                        if (!indexTable.ContainsKey(page.OutputFileName))
                        {
                            indexTable.Add
                            (
                                page.OutputFileName,
                                new PageID(document.Number, page.Number)
                            );
                        }
                        if (page.OutputFileName == outputFileName)
                        {
                            return new PageID(document.Number, page.Number);
                        }
                    }
                }
            }
            else
            {
                // From tail
                for (int docIdx = Batch.DocumentCount - 1; docIdx >= 0; docIdx--)
                {
                    // This direction reads Documents and Pages by zero-based index, while the
                    // PageID built below uses each item's own Number.
                    var document = Batch.Documents[docIdx];
                    for (int pageIdx = document.PageCount - 1; pageIdx >= 0; pageIdx--)
                    {
                        var page = document.Pages[pageIdx];
                        if (!indexTable.ContainsKey(page.OutputFileName))
                        {
                            indexTable.Add(page.OutputFileName, new PageID(document.Number, page.Number));
                        }
                        if (page.OutputFileName == outputFileName)
                        {
                            return new PageID(document.Number, page.Number);
                        }
                    }
                }
            }
            return PageIDExt.Empty;
        }

        /// <summary>
        /// Returns the page count steps after pCurrent across documents, or the batch's last page
        /// if the walk runs off the end. Example: doc 1 with 3 pages, start (1,2), count 3: (1,3),
        /// (2,1), then (2,2) is returned.
        /// </summary>
        private PagePosition GetNextPageId(PageID pCurrent, int count)
        {
            int docNum = pCurrent.DocumentNumber;
            int pageNum = pCurrent.PageNumber;

            int i = 0;

            while (docNum <= Batch.DocumentCount)
            {
                while (pageNum <= Batch.GetDocument(docNum).PageCount)
                {
                    if (i == count)
                    {
                        var pagePosition = new PagePosition
                        {
                            PageID = new PageID(docNum, pageNum),
                            OutputFileName = Batch.GetPage(docNum, pageNum).OutputFileName
                        };
                        return pagePosition;
                    }

                    i++;
                    // On a document's last page it resets to page 1 and breaks out, so the outer
                    // loop moves to the next document.
                    if (pageNum == Batch.GetDocument(docNum).PageCount)
                    {
                        pageNum = 1;
                        break;
                    }
                    pageNum++;
                }
                docNum++;
            }

            // Fallback when fewer than count pages follow pCurrent.
            return new PagePosition
            {
                PageID = new PageID(Batch.DocumentCount, Batch.GetDocument(Batch.DocumentCount).PageCount),
                OutputFileName = Batch.GetPage(Batch.DocumentCount, Batch.GetDocument(Batch.DocumentCount).PageCount).OutputFileName
            };
        }

        /// <summary>
        /// Starts one page before pCurrent and counts from there, so count steps back from that
        /// page are returned. Example: (1,10) with count 3 returns (1,6). If the walk passes the
        /// first page, it returns (1,1).
        /// </summary>
        private PagePosition GetPreviousPageId(PageID pCurrent, int count)
        {
            int docNum = pCurrent.DocumentNumber;
            int pageNum = pCurrent.PageNumber - 1;

            int i = 0;

            while (docNum > 0)
            {
                while (pageNum > 0)
                {
                    if (i == count)
                    {
                        var pagePosition = new PagePosition
                        {
                            PageID = new PageID(docNum, pageNum),
                            OutputFileName = Batch.GetPage(docNum, pageNum).OutputFileName
                        };
                        return pagePosition;
                    }

                    i++;
                    pageNum--;
                }
                // break out of inner while when pageNum <= 0
                docNum--;
                if (docNum > 0)
                {
                    // On entering the previous document, scanning resumes at its last page.
                    pageNum = Batch.GetDocument(docNum).PageCount;
                }
            }
            return new PagePosition
            {
                PageID = new PageID(1, 1),
                OutputFileName = Batch.GetPage(1, 1).OutputFileName
            };
        }

        /// <summary>
        /// Counts the pages from one id to the other, both ends included, and accepts the ids in
        /// either order. Example: doc 1 with 10 pages and doc 2 with 4, from (1,8) to (3,2), gives
        /// 3 + 4 + 2 = 9.
        /// </summary>
        private int GetPageCountInRange(PageID pId1, PageID pId2)
        {
            try
            {
                // Within one document the order does not matter: (1,7) and (1,3) give 5.
                if (pId1.DocumentNumber == pId2.DocumentNumber)
                {
                    return Math.Abs(pId1.PageNumber - pId2.PageNumber) + 1;
                }

                PageID smallerPID;
                PageID largerPID;
                if (pId1.DocumentNumber < pId2.DocumentNumber)
                {
                    smallerPID = pId1;
                    largerPID = pId2;
                }
                else
                {
                    smallerPID = pId2;
                    largerPID = pId1;
                }

                // Pages from the start id to the end of its document; whole documents in between
                // are added next, then the pages up to the end id.
                int pageCount = Batch.GetDocument(smallerPID.DocumentNumber).PageCount - smallerPID.PageNumber + 1;

                for (int docNum = smallerPID.DocumentNumber + 1; docNum < largerPID.DocumentNumber; docNum++)
                {
                    pageCount += Batch.GetDocument(docNum).PageCount;
                }

                pageCount += largerPID.PageNumber;
                return pageCount;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                // -1 marks a failure, such as a missing document; callers treat a negative count
                // as abandon or as no trim.
                return -1;
            }
        }

        // Initialize
        void Initialize()
        {
            Capacity = 1000;
            VisualRangeItemCount = 150;
            AutoCachingItemCount = 100;
            // With these defaults each eviction drops up to 200 of the 1000 entries.
            ItemsTobeRemovedCount = 2 * AutoCachingItemCount;
            MaxRequestingList = 32;
        }

        /// <summary>
        /// Queues one background load per output file name. A name that is already pending is
        /// ignored, and callers block while MaxRequestingList loads are pending.
        /// </summary>
        private void RequestThumbnailBuffer(DiskPage page)
        {
            string outputFileName = page.PageInfo.Page.OutputImage.Filename;
            if (_requestingList.Contains(outputFileName))
            {
                return;
            }

            // Busy-waits in 50 ms steps without a lock, so more than one caller can pass at the
            // same moment.
            while (_requestingList.Count >= MaxRequestingList)
            {
                Thread.Sleep(50);
            }

            // The list is checked again under the lock, because another caller may have queued the
            // same name after the first check.
            lock (_lckObject)
            {
                if (_requestingList.Contains(outputFileName))
                {
                    return;
                }
                _requestingList.Add(outputFileName);
            }

            // The request must be built before queuing, since the worker reads only from it and
            // never from the page argument.
            var requestData = new RequestDataInfo
            {
                JobName = Batch.OfJob.Name,
                BatchPath = Batch.BatchPath,
                Page = page
            };
            // A non-empty _requestingList also makes SkipAutoCache true, so foreground requests
            // take priority over pre-loading until they finish.
            System.Threading.ThreadPool.QueueUserWorkItem(RequestThumbnailBufferProc, requestData);
        }

        IEnumerable<string> FindRemoveableItems()
        {
            // With no visual range, eviction is skipped and null is returned.
            if (_visualRange.IsEmpty())
                return null;
            // Picks the oldest-accessed keys first; it reads LastAccessedDataTime directly, not
            // Buffer, so sorting leaves the timestamps unchanged.
            return (from item in _cacheData
                    orderby item.Value.LastAccessedDataTime
                    select item.Key
                    ).Take(ItemsTobeRemovedCount).ToList();
        }

        /// <summary>
        /// Widens the range to include pageId and trims the far end so the span stays near
        /// VisualRangeItemCount. Example: range (1,1)..(1,100), request (1,200): Last becomes
        /// (1,200), the span of 200 exceeds 150, so First becomes GetPreviousPageId((1,200),150) =
        /// (1,49).
        /// </summary>
        void UpdateVisualRange(PageID pageId, string outputFileName)
        {
            // register the first page
            if (_visualRange.IsEmpty())
            {
                _visualRange.First.SetValue(pageId, outputFileName);
                _visualRange.Last.SetValue(pageId, outputFileName);
                VisualRangeChanged = true;
                return;
            }

            if (pageId.IsLower(_visualRange.First.PageID))
            {
                _visualRange.First.SetValue(pageId, outputFileName);
                int virtualRangeItemCount = GetPageCountInRange(pageId, _visualRange.Last.PageID);
                // When the new First leaves the range too long, Last is pulled back to count pages
                // after First; GetNextPageId returns a new position object.
                if (virtualRangeItemCount > VisualRangeItemCount)
                {
                    _visualRange.Last = GetNextPageId(pageId, VisualRangeItemCount);
                }
                VisualRangeChanged = true;
            }

            // Not an else branch; after the block above pageId equals First, so this test is false
            // for it.
            if (pageId.IsGreater(_visualRange.Last.PageID))
            {
                // update last page
                _visualRange.Last.SetValue(pageId, outputFileName);
                int virtualRangeItemCount = GetPageCountInRange(_visualRange.First.PageID, pageId);
                if (virtualRangeItemCount > VisualRangeItemCount)
                {
                    _visualRange.First = GetPreviousPageId(pageId, VisualRangeItemCount);
                }
                VisualRangeChanged = true;
            }
        }

        /// <summary>
        /// Regenerates a page's thumbnail from its output image, writes it to the thumbnail path in
        /// local storage, and replaces its cache entry. Failures are swallowed. Monitor locks are
        /// re-entrant, so it can be called while RequestThumbnailBufferProc already holds
        /// page.SyncRoot.
        /// </summary>
        public void RefreshThumbnail(DiskPage page)
        {
            lock (page.SyncRoot)
            {
                try
                {
                    string outputFileName = page.PageInfo.OutputFileName;
                    string fileName = Path.GetFileName(outputFileName);

                    var storage = Storage.GetImage(StorageMode.Local);

                    // Asks storage for the enhanced image of the page; the return value is not
                    // used.
                    storage.GetPageImage(Batch.Header.JobName, Batch.BatchPath, fileName, PageMetaData.Enhanced);
                    byte[] thumbBuffer = ImageUtility.CreateThumbnailBuffer(outputFileName);
                    string savePath = storage.GetPageImagePath(Batch.Header.JobName, Batch.BatchPath, fileName, PageMetaData.Thumbnail);
                    // Written with the same serializer that LoadThumbnailBufferFromFile reads
                    // back, then saved to storage under the thumbnail metadata.
                    SaveThumbnailBufferToFile(savePath, thumbBuffer);
                    storage.SavePageImage(savePath, Batch.OfJob.Name, Batch.BatchPath, fileName, true, PageMetaData.Thumbnail);
                    // Removes and then adds the key, so a stale buffer is replaced and gets a
                    // fresh access time.
                    RemoveFromCache(outputFileName);
                    AddToCache(outputFileName, new CacheItemInfo { Buffer = thumbBuffer });
                }
                catch
                {
                    //NoOp
                }
            }
        }

        //================================================================================
        // Thread
        //================================================================================
        void RequestThumbnailBufferProc(Object state)
        {
            // Thread-pool callback for RequestThumbnailBuffer; any other state object is ignored.
            RequestDataInfo requestData = state as RequestDataInfo;
            if (requestData == null)
                return;

            // A batch change or range correction is in progress, so the request is dropped and
            // only its pending mark is cleared.
            if (_bBatchChanging)
            {
                lock (_lckObject)
                {
                    _requestingList.Remove(requestData.OutputFileName);
                }
                return;
            }
            try
            {
                // Holds the page lock so that refreshing and loading for the same page do not
                // overlap.
                lock (requestData.Page.SyncRoot)
                {
                    // find thumbnail path
                    string fileName = Path.GetFileName(requestData.OutputFileName);

                    var storage = Storage.GetImage(StorageMode.Local);
                    string bmpPath = storage.GetPageImage(requestData.JobName, requestData.BatchPath, fileName, PageMetaData.Thumbnail);

                    byte[] buffer;
                    // An existing thumbnail file is loaded and cached, and the range is widened.
                    // Without a file, RefreshThumbnail builds and caches one but leaves the visual
                    // range unchanged.
                    if (!string.IsNullOrEmpty(bmpPath) && File.Exists(bmpPath))
                    {
                        buffer = LoadThumbnailBufferFromFile(bmpPath, requestData.Page);
                        AddToCache(requestData.OutputFileName, new CacheItemInfo { Buffer = buffer });
                        UpdateVisualRange(requestData.PageId, requestData.OutputFileName);
                    }
                    else
                    {
                        RefreshThumbnail(requestData.Page);
                    }
                }
            }
            catch
            {
                //NoOp
            }
            finally
            {
                // The pending mark is always cleared, even on failure, because the Batch setter,
                // CorrectVisualRange, throttling and SkipAutoCache all wait on this list.
                lock (_lckObject)
                {
                    _requestingList.Remove(requestData.OutputFileName);
                }
            }
        }

        static void SaveThumbnailBufferToFile(string fileName, byte[] buffer)
        {
            // FileMode.Create overwrites any existing thumbnail file.
            using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, buffer);
            }
        }

        /// <summary>
        /// Returns the deserialized byte array, or null if the file cannot be read, refers to a
        /// type the binder refuses, or holds anything other than a byte[]. Callers cache whatever
        /// comes back, null included.
        /// </summary>
        byte[] LoadThumbnailBufferFromFile(string fileName, DiskPage page)
        {
            byte[] buffer = null;

            lock (page.SyncRoot)
            {
                try
                {
                    using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        formatter.Binder = new RejectAllTypesBinder();
                        buffer = formatter.Deserialize(stream) as byte[];
                    }
                }
                catch
                {
                    //NoOp
                }
            }
            return buffer;
        }

        /// <summary>
        /// Edits the caller's dictionary in place; the keys are collected into a list first,
        /// because a dictionary cannot be changed while it is being enumerated.
        /// </summary>
        void RemoveCachedPages(Dictionary<string, DiskPage> pages)
        {
            // find cached pages
            var cCachedPages = (
                from valuePair in pages
                where _cacheData.ContainsKey(valuePair.Key)
                select valuePair.Key
                ).ToList();

            // 快取已存在的Page,就先拿掉
            foreach (var pageKey in cCachedPages)
            {
                pages.Remove(pageKey);
            }
        }

        /// <summary>
        /// Stops early once SkipAutoCache turns true. The path that storage returns is not used
        /// here; PrepareCacheData later looks for the file at GetPageImagePath.
        /// </summary>
        void GetPageThumbnails(Dictionary<string, DiskPage> pages)
        {
            var storage = Storage.GetImage(StorageMode.Local);

            foreach (var valuePair in pages)
            {
                if (SkipAutoCache)
                    return;

                lock (valuePair.Value.SyncRoot)
                {
                    // get the file name
                    string fileName = Path.GetFileName(valuePair.Key);

                    storage.GetPageImage(Batch.Header.JobName, Batch.BatchPath, Path.GetFileName(fileName), PageMetaData.Thumbnail);
                }
            }
        }

        // preparing cache data
        List<KeyValuePair<string, CacheItemInfo>> PrepareCacheData(Dictionary<string, DiskPage> pages)
        {
            // Pages without a local thumbnail file are skipped. ToList runs the query, and so all
            // file reads, before the method returns.
            var storage = Storage.GetImage(StorageMode.Local);
            // The Size test reads the live cache count per page, but AutoCacheThreadProc adds
            // nothing until the whole list is built.
            return (from valuePair in pages
                    select new { valuePair, imgPath = storage.GetPageImagePath(Batch.Header.JobName, Batch.BatchPath, Path.GetFileName(valuePair.Key), PageMetaData.Thumbnail) } into p
                    where File.Exists(p.imgPath)
                    select new { p, buffer = LoadThumbnailBufferFromFile(p.imgPath, p.valuePair.Value) } into p
                    where Size <= Capacity
                    select new KeyValuePair<string, CacheItemInfo>(p.p.valuePair.Key, new CacheItemInfo { Buffer = p.buffer })
                ).ToList();
        }
    }

    /// <summary>
    /// Orders page ids by document number first, then page number; Empty, (0,0), marks no page.
    /// </summary>
    static class PageIDExt
    {
        public static PageID Empty = new PageID(0, 0);

        public static bool IsEmpty(this PageID pageID)
        {
            return pageID.DocumentNumber == 0 && pageID.PageNumber == 0;
        }

        /// <summary>
        /// Example: (2,1) is greater than (1,9), and (1,5) is greater than (1,4).
        /// </summary>
        public static bool IsGreater(this PageID pageId1, PageID pageId2)
        {
            return pageId1.DocumentNumber > pageId2.DocumentNumber || (pageId1.DocumentNumber == pageId2.DocumentNumber && pageId1.PageNumber > pageId2.PageNumber);
        }

        public static bool IsGreaterOrEquals(this PageID pageId1, PageID pageId2)
        {
            return pageId1.DocumentNumber > pageId2.DocumentNumber || (pageId1.DocumentNumber == pageId2.DocumentNumber && pageId1.PageNumber >= pageId2.PageNumber);
        }

        public static bool IsLower(this PageID pageId1, PageID pageId2)
        {
            return pageId1.DocumentNumber < pageId2.DocumentNumber || (pageId1.DocumentNumber == pageId2.DocumentNumber && pageId1.PageNumber < pageId2.PageNumber);
        }

        public static bool IsLowerOrEqual(this PageID pageId1, PageID pageId2)
        {
            return pageId1.DocumentNumber < pageId2.DocumentNumber || (pageId1.DocumentNumber == pageId2.DocumentNumber && pageId1.PageNumber <= pageId2.PageNumber);
        }

        public static bool IsEquals(this PageID pageId1, PageID pageId2)
        {
            return pageId1.DocumentNumber == pageId2.DocumentNumber && pageId1.PageNumber == pageId2.PageNumber;
        }
    }
}
