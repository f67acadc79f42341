/*
 * Fills a document's index fields from rectangular zones on its page images. For each zone it
 * either reuses a barcode already detected on the page that overlaps the zone enough, or runs
 * zonal OCR on a clipped bitmap of the zone. OcrAllIndexFields picks the fields and buckets them
 * under a signed page key, negative for clipped zones; OcrIndexFields then regroups each bucket by
 * language list before OcrIndexField reads each zone. Zone info comes from the index field itself
 * in template mode, or from a per-session clone otherwise. OcrStarted and OcrCompleted bracket
 * each run, and temporary clip and classification images are deleted after use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement.Properties;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using OCRResultValues = Galtarix.VRS.UI.Common.IOCR.OCRResultValues;
using Galtarix.Eclipse.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// This class provides manager for jobs management
    /// </summary>
    public partial class JobsManager : IUndoableManager
    {
        #region OCR methods
        /// <summary>
        /// Reads one zone of the current index field's page and returns the OCR result. It returns
        /// null when the engine is not loaded, when there is no current field, when the zone is
        /// empty, when the page is missing, or when an exception is caught and logged.
        /// </summary>
        private OCRResultValues OcrCurrentIndexField(Rectangle zone, bool clip)
        {
            // The user is told with a message box, and neither OcrStarted nor OcrCompleted is
            // raised on this path.
            if (!m_ocrEngineInitialized)
            {
                EclipseMessageBox.ShowError(Resources.Ex_ZonalOCR_EngineNotLoaded);
                return null;
            }

            try
            {
                // Raised inside the try, before the null checks, so the finally raises a matching
                // OcrCompleted even for the early null returns below.
                RaiseOcrStarted(true);
                if (CurrentIndexField == null || zone.Equals(Rectangle.Empty))
                {
                    return null;
                }
                var page = CurrentDocument.GetPage(CurrentIndexField.OnPage );
                if (page == null)
                {
                    return null;
                }
                var imageName = page.OutputFileName;
                // If no clip file comes back, the else branch has the helper read the zone
                // straight from the full page image.
                var fileName = ZonalOCRHelper.ClipFileToBMP(imageName, zone);           
                OCRResultValues result = null;
                if (File.Exists(fileName))
                {
                    try
                    {
                        using (var image = Image.FromFile(fileName) as Bitmap)
                        {
                            // The clip keeps no resolution under Mono; OCR is told the page's.
                            image.SetResolution(page.Page.VrsResults.ImageHDPI, page.Page.VrsResults.ImageVDPI);
                            result = ZonalOCRHelper.DoZonalOCR(image, clip);
                        }
                    }
                    finally
                    {
                        // The using block has already disposed the bitmap by the time this runs,
                        // so the clip is no longer held open by Image.FromFile and can be deleted,
                        // even when OCR threw.
                        File.Delete(fileName);
                    }
                }
                else
                {
                    result = ZonalOCRHelper.DoZonalOCR(imageName, zone, clip);
                }
                return result;
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Error);
            }
            finally
            {
                RaiseOcrCompleted(true);
            }
            // Reached only after an exception has been caught and logged.
            return null;
        }

        /// <summary>
        /// Reads every field zone on one page, or on all pages when onPage is 0. Without forceOCR,
        /// only fields that still have no value are read. With forceOCR, every field is read after
        /// its zone is realigned.
        /// </summary>
        public void OcrAllIndexFields(int onPage, bool forceOCR)
        {
            // Unlike the single-field path, this batch path returns silently, with no message and
            // no events, when the engine is not loaded.
            if (!m_ocrEngineInitialized)
            {
                return;
            }

            // Zones exist only in template mode or memorized mode, so with both off there is
            // nothing to read.
            if (!CurrentJob.Profile.OCRSettings.TemplateZones && !CurrentJob.Profile.OCRSettings.MemorizeZones)
            {
                return;
            }

            var classificationImagePath = string.Empty;
            try
            {
                //Produce image for classification OCR zone                            
                DiskPage page = CurrentDocument.GetPage(onPage);
                // Realigned zones are measured against this page image, and the file is deleted in
                // the finally.
                classificationImagePath = CreateImageForClassification(page, false);             

                // Keys are signed page numbers: positive for plain zones, negative for clipped
                // zones, so each key carries both the page and the clip flag.
                Dictionary<Int32, List<Guid>> indexDictionary = new Dictionary<int, List<Guid>>();
                for (int index = 0; index < IndexFieldsList.Length; index++)
                {
                    if (onPage == 0 || onPage == IndexFieldsList[index].OnPage)
                    {
                        // The field's own page is checked, which equals onPage when it is not 0.
                        if (CanClassificationPage(IndexFieldsList[index].OnPage, false ))
                        {
                            var indexClass = CurrentDocument.GetINDEXEDValueData(IndexFieldsList[index].Id);
                            // Without forceOCR, a field that already has a non-empty value is
                            // skipped, and an empty field goes on with its stored zone unadjusted.
                            if (!forceOCR)
                            {
                                if (indexClass != null && !string.IsNullOrEmpty(indexClass.Value))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                Rectangle adjustedRectangle = Rectangle.Empty;
                                // AdjustZone realigns the field's adjusted zone using the
                                // classification image and the zone's reference image taken from
                                // the mode-selected zone info.
                                adjustedRectangle = ZonalOCRHelper.AdjustZone(IndexFieldsList[index].IndexFieldInfo.
                                    OCRSetting, CurrentDocument.GetIndexAdjustedZone(IndexFieldsList[index].Id),
                                    classificationImagePath, GetIndexFieldZoneInfoByMode(IndexFieldsList[index].Id,
                                    CurrentJob.Profile.OCRSettings.TemplateZones).Image );
                                // A zone that cannot be realigned is marked not processed and left
                                // out of this run.
                                if (adjustedRectangle.Equals(Rectangle.Empty))
                                {
                                    CurrentDocument.MarkZoneProcessed(IndexFieldsList[index].Id, false);
                                    continue;
                                }    
                            }
                            int pageNumber = IndexFieldsList[index].OnPage;
                            var ocrZoneInfo = CurrentDocument.GetIndexValueZone(IndexFieldsList[index].Id);
                            Rectangle zone = ocrZoneInfo == null ? Rectangle.Empty : ocrZoneInfo.Zone ;
                            if (zone != Rectangle.Empty )
                            {
                                // For example, a clipped zone on page 3 goes under key -3 and a
                                // plain zone on page 3 under key 3. OcrIndexField later uses the
                                // sign as the clip flag and Math.Abs as the page number.
                                int key = ocrZoneInfo.Clip ? 0 - pageNumber : pageNumber;
                                if (!indexDictionary.ContainsKey(key))
                                    indexDictionary.Add(key, new List<Guid>());
                                indexDictionary[key].Add(IndexFieldsList[index].Id);
                            }
                        }
                    }
                }
                // The finally still runs, so the classification image is deleted, but OcrCompleted
                // is not raised here because the flag is only set below.
                if (indexDictionary.Count <= 0)
                    return;

                // The flag is set just before OcrStarted so the finally raises OcrCompleted only
                // as its pair; it is then cleared in every case.
                _ocrRunning = true;
                RaiseOcrStarted(false);
                // Each key is read separately, so the clipped and plain zones of the same page
                // become two OCR passes.
                foreach (KeyValuePair<Int32, List<Guid>> kv in indexDictionary)
                {
                    if (kv.Value.Count > 0)
                        OcrIndexFields(kv.Key, kv.Value);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Error);
            }
            finally
            {
                if (_ocrRunning)
                    RaiseOcrCompleted(false);
                _ocrRunning = false;
                // A failed delete is ignored so that cleanup cannot hide the outcome of the run.
                if (File.Exists(classificationImagePath))
                {
                    try
                    {
                        File.Delete(classificationImagePath);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Grouped index fields by different languages,
        /// then post the fields' info to OCR engine
        /// </summary>
        /// <param name="onPage"></param>
        /// <param name="indexFields"></param>
        private void OcrIndexFields(int onPage, List<Guid> indexFields)
        {
            // Key 0 is never used, because page numbers start at 1, so it is treated like an empty
            // list.
            if (onPage == 0 || (indexFields == null || indexFields.Count <= 0))
            {
                return;
            }

            // List keys compare by reference, so grouping does not rely on key lookup but on the
            // CompareLanguageList scan below.
            Dictionary<List<string>, List<Guid>> sameLanguageList = new Dictionary<List<string>, List<Guid>>();
            List<Guid> noLanguageList = new List<Guid>();

            foreach (Guid indexField in indexFields)
            {
                var ocrZoneInfo = CurrentDocument.GetIndexValueZone(indexField);

                if (ocrZoneInfo != null)
                {
                    List<string> languages = ocrZoneInfo.Languages;

                    // Fields without their own languages are collected here and read with the
                    // job's language list. A field whose zone info is null is dropped altogether.
                    if (languages == null || languages.Count <= 0)
                    {
                        noLanguageList.Add(indexField);
                        continue;
                    }

                    bool isNonEmptyLanguageList = false;

                    // A field joins the first group whose key list CompareLanguageList reports
                    // equal to its own list. Otherwise its own list becomes the key of a new
                    // group.
                    foreach (KeyValuePair<List<string>, List<Guid>> keyValuePair in sameLanguageList)
                    {
                        if (ZonalOCRHelper.CompareLanguageList(keyValuePair.Key, languages) == true)
                        {
                            keyValuePair.Value.Add(indexField);
                            isNonEmptyLanguageList = true;
                            break;
                        }
                    }

                    if(isNonEmptyLanguageList == false)
                        {
                            List<Guid> individualLanguageList = new List<Guid>();
                            individualLanguageList.Add(indexField);
                            sameLanguageList.Add(languages, individualLanguageList);
                        }
                }
            }

            // For example, fields with [eng], [eng], [fra] and no languages give three groups:
            // [eng] holding two fields, [fra] holding one, and the job list holding one.
            if(noLanguageList.Count > 0)
            { 
                sameLanguageList.Add(CurrentJob.Profile.OCRSettings.Languages, noLanguageList);
            }

            // Each group is read in its own call so the engine's language list can be set once per
            // group.
            foreach (KeyValuePair<List<string>, List<Guid>> keyValuePair in sameLanguageList)
            {
                OcrIndexFields(onPage, keyValuePair.Value.ToArray(), keyValuePair.Key);
            }
        }

          
        /// <summary>
        /// Reads a set of zones on one page with one language list. The onPage argument is signed,
        /// and a negative value means the zones are clipped.
        /// </summary>
        private void OcrIndexFields(int onPage, Guid[] indexes, List<string> languages)
        {
            if (onPage == 0 || indexes == null || indexes.Length == 0)
            {
                return;
            }
            // The sign only carries the clip flag; the page itself is looked up by its absolute
            // number.
            DiskPage page = CurrentDocument.GetPage(Math.Abs(onPage));
            if (page == null || string.IsNullOrEmpty(page.OutputFileName))
            {
                return;
            }
            // Reading uses the document's adjusted zones, not the value zones that were checked
            // when the fields were collected.
            Rectangle[] indexZones = new Rectangle[indexes.Length];
            for (int i = 0; i < indexes.Length; i++)
            {
                indexZones[i] = CurrentDocument.GetIndexAdjustedZone(indexes[i]);
            }

            try
            {
                // The language list set here is restored to the job's list in the finally, even
                // when reading fails.
                ZonalOCRHelper.SetLanguageList(languages);
                //here is the barcode process area
                if (page.Page.VrsResults.BarcodeNumFound > 0)
                {
                    // When the page has detected barcodes, each zone is first matched against
                    // them, and OCR runs only for zones with no match.
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        BarcodeDetected barcode = DetectBarcodesWithZone(indexZones[i], page.Page.VrsResults.BarcodesDetected);

                        // A matched barcode with a type but an empty value counts as a match, yet
                        // it sets no value and starts no OCR, so that field stays as it was.
                        if (!string.IsNullOrEmpty(barcode.Value) || barcode.BarcodeType != BarcodeTypeFlags.None)
                        {
                            // A barcode value is stored with full confidence of 100 and the zone
                            // is marked processed.
                            if (!string.IsNullOrEmpty(barcode.Value))
                            {
                                SetIndexValue(indexes[i], barcode.Value, 100, false, true);
                                CurrentDocument.MarkZoneProcessed(indexes[i], true);
                            }
                        }
                        else
                        {
                            // A zone with no matching barcode falls back to OCR, as it does on
                            // pages without barcodes.
                            OcrIndexField(onPage, indexes[i], indexZones[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        OcrIndexField(onPage, indexes[i], indexZones[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // One failing field ends the rest of this group; the error is only logged.
                LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Error);
            }
            finally
            {
                //set language list back to job language list
                ZonalOCRHelper.SetLanguageList(CurrentJob.Profile.OCRSettings.Languages);
            }
        }

        /// <summary>
        /// OCRs one zone and stores the first text value with its confidence. A negative onPage
        /// means a clipped zone on page Math.Abs(onPage).
        /// </summary>
        private void OcrIndexField(int onPage, Guid index, Rectangle zone)
        {
            if (onPage == 0)
            {
                return;
            }

            DiskPage page = CurrentDocument.GetPage(Math.Abs(onPage));
            if (page == null || string.IsNullOrEmpty(page.OutputFileName))
            {
                return;
            }

            bool isClip = onPage < 0;

            var imageName = page.OutputFileName;
            var fileName = ZonalOCRHelper.ClipFileToBMP(imageName, zone);
            OCRResultValues result = null;
            // The field's own OCR settings are pushed to the engine before reading, so every field
            // is read with its own settings.
            IndexField indexField = page.OfBatch.OfJob.GetIndexField(index);
            UpdateOCREngineSettings(indexField.IndexFieldInfo.OCRSetting, true);
            // The zone is marked not processed before reading and set to processed only when text
            // comes back, so a failed or empty read leaves it unprocessed.
            CurrentDocument.MarkZoneProcessed(index, false);
            if (File.Exists(fileName))
            {
                // The bitmap is disposed in the finally before the clip file is deleted, because
                // the file stays open while the image is alive.
                var image = Image.FromFile(fileName) as Bitmap;
                try
                {
                    image.SetResolution(page.Page.VrsResults.ImageHDPI, page.Page.VrsResults.ImageVDPI);
                    result = ZonalOCRHelper.DoZonalOCR(image, isClip);
                }
                finally
                {
                    image.Dispose();
                    image = null;
                    File.Delete(fileName);
                }
            }
            else
            {
                result = ZonalOCRHelper.DoZonalOCR(imageName, zone, isClip);
            }

            // No result, no text values, or an empty first text value leaves the field's value
            // untouched.
            if (result == null || result.TextValues == null || result.TextValues.Length == 0 ||
                string.IsNullOrEmpty(result.TextValues[0]))
            {
                return;
            }
            // Confidence is taken at the same index as the text, so the two arrays are read in
            // parallel.
            SetIndexValue(index, result.TextValues[0], result.ConfidenceValues[0], false, true);
            CurrentDocument.MarkZoneProcessed(index, true);
        }

        /// <summary>
        /// Tries the given OCR settings on the current field's zone and returns one text with its
        /// confidence, without storing anything. It returns null when the engine is missing or on
        /// an exception, and an empty result when there is no current field, job, document or page.
        /// </summary>
        public OCRResultValues TestOCRCurrentIndexField(ZonalOCRSettings settings)
        {
            if (!m_ocrEngineInitialized)
            {
                EclipseMessageBox.ShowError(Resources.Ex_ZonalOCR_EngineNotLoaded);
                return null;
            }
            try
            {
                if (CurrentIndexField == null || CurrentJob == null || CurrentDocument == null || CurrentPage == null)
                {
                    return new OCRResultValues();
                }

                Rectangle zone = Rectangle.Empty;
                bool isClip = false;
                if (CurrentDocument != null)
                {
                    // The adjusted zone is used, and the clip flag comes from the field's own zone
                    // info rather than from the mode-selected zone info.
                    zone = CurrentDocument.GetIndexAdjustedZone(CurrentIndexField.Id);
                    isClip = CurrentIndexField.IndexFieldInfo.ZoneInfo.Clip;
                }

                //barcode detecte process
                string BarcodeString = string.Empty;
                // A barcode match reports a fixed confidence of 100.
                int confidence = 100;
                bool noMatch = true;
                // As in the batch path, a matched barcode with an empty value still blocks OCR and
                // returns empty text.
                if (CurrentPage.Page.VrsResults.BarcodeNumFound > 0)
                {
                    BarcodeDetected barcode = DetectBarcodesWithZone(zone, CurrentPage.Page.VrsResults.BarcodesDetected);
                    if (!string.IsNullOrEmpty(barcode.Value) || barcode.BarcodeType != BarcodeTypeFlags.None)
                    {
                        noMatch = false;
                        BarcodeString = barcode.Value;
                    }
                }

                // Only when no barcode overlaps the zone enough are the test settings applied and
                // OCR run.
                if (noMatch)
                {
                    OCRResultValues result = CurrentIndexFieldTestData(settings, zone, isClip);
                    BarcodeString = (result != null && result.TextValues != null && result.TextValues.Length != 0 ? result.TextValues[0] : string.Empty);
                    // With no OCR text, the text is empty and the confidence falls back to the
                    // value the document already stores for the field.
                    confidence = (result != null && result.TextValues !=null && result.TextValues.Length != 0 ? result.ConfidenceValues[0] : CurrentDocument.GetConfidenceValue(CurrentIndexField.Id));
                }
                return new OCRResultValues(
                            new string[] { BarcodeString }, new int[] { confidence });


            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Error);
            }
            return null;
        }

        /// <summary>
        /// Same flow as OcrCurrentIndexField, except that the given settings are pushed to the
        /// engine before reading.
        /// </summary>
        private OCRResultValues CurrentIndexFieldTestData(ZonalOCRSettings settings, Rectangle zone, bool clip)
        {
            if (!m_ocrEngineInitialized)
            {
                EclipseMessageBox.ShowError(Resources.Ex_ZonalOCR_EngineNotLoaded);
                return null;
            }

            try
            {
                // Raised before the null checks so the finally always raises the matching
                // OcrCompleted.
                RaiseOcrStarted(true);
                if (CurrentIndexField == null || zone.Equals(Rectangle.Empty))
                {
                    return null;
                }
                var page = CurrentDocument.GetPage(CurrentIndexField.OnPage);
                if (page == null)
                {
                    return null;
                }
                var imageName = page.OutputFileName;
                var fileName = ZonalOCRHelper.ClipFileToBMP(imageName, zone);
                OCRResultValues result = null;
                // The settings are applied before both read paths, the bitmap clip and the direct
                // page read.
                UpdateOCREngineSettings(settings, true);
                if (File.Exists(fileName))
                {
                    try
                    {
                        using (var image = Image.FromFile(fileName) as Bitmap)
                        {
                            // The clip keeps no resolution under Mono; OCR is told the page's.
                            image.SetResolution(page.Page.VrsResults.ImageHDPI, page.Page.VrsResults.ImageVDPI);
                            result = ZonalOCRHelper.DoZonalOCR(image, clip);
                        }
                    }
                    finally
                    {
                        File.Delete(fileName);
                    }
                }
                else
                {
                    result = ZonalOCRHelper.DoZonalOCR(imageName, zone, clip);
                }
                return result;
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Error);
            }
            finally
            {
                RaiseOcrCompleted(true);
            }
            return null;
        }

        /// <summary>
        /// Returns the matching value of the current index field's page
        /// </summary>
        /// <returns></returns>
        public int GetPageMatchingValue()
        {
            // With any of the four missing, 0 is returned and the helper is not called.
            if (CurrentIndexField == null || CurrentJob == null || CurrentDocument == null || CurrentPage == null)
            {
                return 0;
            }

            // Pages is indexed from 0 while OnPage starts at 1, hence the minus one. The page's
            // output image is compared with the reference image of the mode-selected zone.
            return ZonalOCRHelper.GetPageMatchingValue(
                CurrentDocument.Pages[CurrentIndexField.OnPage - 1].PageInfo.OutputFileName, 
                GetIndexFieldZoneInfoByMode(CurrentIndexField.IndexFieldInfo.Id, 
                    CurrentJob.Profile.OCRSettings.TemplateZones).Image);
        }
        #endregion

        #region events
        /// <summary>
        /// Event ocr zone updated
        /// </summary>
        public event EventHandler<OcrZonesUpdatedEventArgs> CurrentDocumentZonesUpdated;

        /// <summary>
        /// Raise event CurrentDocumentZonesUpdated
        /// </summary>
        private void RaiseCurrentDocumentZonesUpdated(int onPage)
        {
            // Nothing is raised when no handler is attached.
            if (CurrentDocumentZonesUpdated != null)
                CurrentDocumentZonesUpdated(this, new OcrZonesUpdatedEventArgs(onPage));
        }

        /// <summary>
        /// Event ocr ended
        /// </summary>
        public event EventHandler<OcrEventArgs> OcrCompleted;
        /// <summary>
        /// onlyCurrentZone is true for single-field reads and false for the batch run in
        /// OcrAllIndexFields.
        /// </summary>
        private void RaiseOcrCompleted(bool onlyCurrentZone)
        {
            if (OcrCompleted != null)
                OcrCompleted(this, new OcrEventArgs(onlyCurrentZone));
        }

        /// <summary>
        /// Event ocr begin running
        /// </summary>
        public event EventHandler<OcrEventArgs> OcrStarted;
        private void RaiseOcrStarted(bool onlyCurrentZone)
        {
            if (OcrStarted != null)
                OcrStarted(this, new OcrEventArgs(onlyCurrentZone));
        }

        public event EventHandler<OCRSetupFormEventArgs> OcrSetupStarted;

        /// <summary>
        /// Only passes the toolbar flag on to handlers; no OCR runs here.
        /// </summary>
        public void RaiseOCRSetupForm(bool callFromMiniToolBar)
        {
            if (this.OcrSetupStarted != null)
                OcrSetupStarted(this, new OCRSetupFormEventArgs(callFromMiniToolBar));
        }

        /// <summary>
        /// When page be rotated, will raise this event,when ocr completed.Share or not should be judged by page.
        /// </summary>
        public void OnOcrRotatedPage()
        {
            //this will do OCR for all the fields since that might limit the Zonal OCR in all mode
            OcrAllIndexFields(CurrentPageNumber, true);

            // Raised after the forced re-read of the current page returns, with all zones read
            // again whether or not they already had values.
            if (OcrRotatedPageCompleted != null)
                OcrRotatedPageCompleted.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Event ocr ended.
        /// </summary>
        public event EventHandler<EventArgs> OcrRotatedPageCompleted;

        #endregion

        /// <summary>
        /// If current index is on this page return true
        /// </summary>
        /// <returns></returns>
        public bool IsCurrentIndexFieldOnPage()
        {
            // Page numbers start at 1, so a value of 0 or less means no page is shown.
            if (CurrentIndexField == null || CurrentPageNumber <= 0)
            {
                return false;
            }

            return CurrentIndexField.OnPage == CurrentPageNumber;
        }

        /// <summary>
        /// Decides whether the current field has a zone that can be removed.
        /// </summary>
        public bool CanRemoveZone()
        {
            if (CurrentJob == null || CurrentIndexField == null || CurrentDocument == null)
            {
                return false;
            }

            // A user-defined zone is removable only when the document holds a non-empty value zone
            // for it.
            Boolean isUserZone = IsUserDefinedZone(CurrentIndexField.Id);
            if (isUserZone)
            {
                var ocrZoneinfo = CurrentDocument.GetIndexValueZone(CurrentIndexField.Id);
                if (ocrZoneinfo != null && !ocrZoneinfo.Zone.Equals(Rectangle.Empty))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // Other zones are removable only in memorized mode, not template mode, when the
            // memorized zone is non-empty and the field's page can be classified.
            OCRZoneInfo indexFieldZoneInfo = GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id,
                CurrentJob.Profile.OCRSettings.TemplateZones);
            
            if (indexFieldZoneInfo != null && 
                !indexFieldZoneInfo.Zone.Equals(Rectangle.Empty) &&
                CanClassificationPage(CurrentIndexField.OnPage, false) &&
                !CurrentJob.Profile.OCRSettings.TemplateZones && CurrentJob.Profile.OCRSettings.MemorizeZones)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// In template mode, returns the index field's own zone info. Otherwise it returns the
        /// session copy, or null when there is no job or field.
        /// </summary>
        private OCRZoneInfo GetIndexFieldZoneInfoByMode(Guid indexFieldID, bool isTemplateMode)
        {
            OCRZoneInfo result = null;
            if (CurrentJob != null)
            {
                IndexField indexField = CurrentJob.GetIndexField(indexFieldID); ;
                if (indexField != null)
                {
                    if (isTemplateMode)
                    {
                        result = indexField.ZoneInfo;
                    }
                    else
                    {
                        // The session copy is cloned from the field on first access, so this
                        // getter adds an entry, and later edits in memorized mode change only the
                        // session copy.
                        if (!CurrentJob.Session.OCRZonesInfo.ContainsKey(indexFieldID))
                        {
                            CurrentJob.Session.OCRZonesInfo.Add(indexFieldID, indexField.ZoneInfo.Clone());
                        }
                        result = CurrentJob.Session.OCRZonesInfo[indexFieldID];

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Stores zone info for a field under the current mode. It does nothing when there is no
        /// job or no such field.
        /// </summary>
        private void SetIndexFieldZoneInfoByMode(Guid indexFieldID, OCRZoneInfo ocrZoneInfo, bool isTemplateMode)
        {
            if (CurrentJob != null)
            {
                IndexField indexField = CurrentJob.GetIndexField(indexFieldID);
                if (indexField != null)
                {
                    if (isTemplateMode)
                    {
                        // Template mode writes both the field and the session entry, so a later
                        // session read returns the same object.
                        indexField.ZoneInfo = ocrZoneInfo;
                        CurrentJob.Session.OCRZonesInfo[indexFieldID] = ocrZoneInfo;
                    }
                    else
                    {
                        CurrentJob.Session.OCRZonesInfo[indexFieldID] = ocrZoneInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the OCR settings for a field, or null when there is no job or field.
        /// </summary>
        private ZonalOCRSettings GetIndexFieldSettingsByMode(Guid indexFieldID, bool isTemplateMode)
        {
            ZonalOCRSettings result = null;
            if (CurrentJob != null)
            {
                IndexField indexField = CurrentJob.GetIndexField(indexFieldID);
                if (indexField != null)
                {
                    result = indexField.IndexFieldInfo.OCRSetting;
                    // In template mode a session override, when present, wins over the field's own
                    // settings; otherwise the field's settings are returned.
                    if (isTemplateMode)
                    {
                        if (CurrentJob.Session.OCRSettings.ContainsKey(indexFieldID))
                        {
                            result = CurrentJob.Session.OCRSettings[indexFieldID];
                        }
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Stores OCR settings for a field under the current mode.
        /// </summary>
        private void SetIndexFieldSettingsByMode(Guid indexFieldID, ZonalOCRSettings settings, bool isTemplateMode)
        {
            if (CurrentJob != null)
            {
                IndexField indexField = CurrentJob.GetIndexField(indexFieldID);
                if (indexField != null)
                {
                    // Template mode keeps the settings as a session override and leaves the
                    // field's own settings unchanged.
                    if (isTemplateMode)
                    {
                        if (!CurrentJob.Session.OCRSettings.ContainsKey(indexFieldID))
                        {
                            CurrentJob.Session.OCRSettings.Add(indexFieldID, settings);
                        }
                        CurrentJob.Session.OCRSettings[indexFieldID] = settings;
                    }
                    else
                    {
                        // Otherwise the settings are stored on the current index field's info.
                        CurrentIndexField.IndexFieldInfo.OCRSetting = settings;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the current field's zone after CanRemoveZone allows it, then re-reads or clears
        /// the document's value zone.
        /// </summary>
        public void RemoveCurrentIndexFieldZone()
        {
            if (CurrentJob == null || CurrentIndexField == null || CurrentDocument == null)
            {
                return;
            }
            if (!CanRemoveZone())
            {
                return;
            }

            // For zones that are not user-defined, the reference image file is deleted and the
            // mode zone is replaced with an empty rectangle.
            if (!IsUserDefinedZone(CurrentIndexField.Id))
            {
                if (GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, CurrentJob.Profile.OCRSettings.TemplateZones) != null &&
                    !string.IsNullOrEmpty(GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id,
                    CurrentJob.Profile.OCRSettings.TemplateZones).Image) && 
                    File.Exists(GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, 
                    CurrentJob.Profile.OCRSettings.TemplateZones).Image))
                {
                    try
                    {
                        File.Delete(GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, 
                            CurrentJob.Profile.OCRSettings.TemplateZones).Image);
                    }
                    catch { }
                }

                // A fresh id is used only when there is no zone info; otherwise the existing
                // ZoneId is kept, so the zone keeps its identity while being emptied.
                Guid zoneId = Guid.NewGuid();

                if (GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, 
                    CurrentJob.Profile.OCRSettings.TemplateZones) != null)
                {
                    zoneId = GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, 
                        CurrentJob.Profile.OCRSettings.TemplateZones).ZoneId;
                }

                // With the rectangle now empty, the re-read block below is skipped for this field
                // and the method ends in the final clear.
                SetIndexFieldZoneInfoByMode(CurrentIndexField.Id, new OCRZoneInfo(zoneId, Rectangle.Empty, false),
                    CurrentJob.Profile.OCRSettings.TemplateZones);
            }

            // For a user-defined zone, the template or memorized zone is read again in place of
            // the removed one.
            if (GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, CurrentJob.Profile.OCRSettings.TemplateZones) != null)
            {
                if (!GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id,
                    CurrentJob.Profile.OCRSettings.TemplateZones).Zone.Equals(Rectangle.Empty))
                {                  
                    string imageName = string.Empty;
                    if (CurrentDocument != null)
                    {
                        var page = CurrentDocument.GetPage(CurrentIndexField.OnPage);
                        if (page != null)
                        {
                            // The classification image is used only by AdjustZone below and is
                            // deleted before returning.
                            imageName = CreateImageForClassification(page, false);
                        }
                    }

                    UpdateOCREngineSettings(CurrentJob.CurrentIndexField.IndexFieldInfo.OCRSetting, false);

                    // The stored zone is realigned against the page image; an empty result means
                    // no zone could be placed.
                    Rectangle rect = ZonalOCRHelper.AdjustZone(CurrentIndexField.IndexFieldInfo.OCRSetting,
                        GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id,
                        CurrentJob.Profile.OCRSettings.TemplateZones).Zone,
                        imageName, GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id,
                        CurrentJob.Profile.OCRSettings.TemplateZones).Image);

                    // The old value zone is dropped before the new read, so every path below
                    // writes a fresh value zone.
                    CurrentDocument.RemoveIndexValueZone(CurrentIndexField.Id);

                    if (!rect.Equals(Rectangle.Empty))
                    {
                        string value = string.Empty;
                        int confidence = 100;
                       var currentDiskPage =  CurrentDocument.GetPage(Math.Abs(CurrentIndexField.OnPage));
                       bool noMatch = true;
                       // As elsewhere, a barcode overlapping the adjusted zone wins over OCR, with
                       // a confidence of 100.
                       if (currentDiskPage.Page.VrsResults.BarcodeNumFound > 0)
                       {
                           BarcodeDetected barcode = DetectBarcodesWithZone(rect, currentDiskPage.Page.VrsResults.BarcodesDetected);
                           if (!string.IsNullOrEmpty(barcode.Value) || barcode.BarcodeType != BarcodeTypeFlags.None)
                           {
                               noMatch = false;
                               value = barcode.Value;
                               confidence = 100;
                           }
                       }
                       // Runs OCR through OcrCurrentIndexField, which also raises OcrStarted and
                       // OcrCompleted, using the mode zone's clip flag.
                       if (noMatch)
                       {
                           ZonalOCRSettings settings = CurrentIndexField.IndexFieldInfo.OCRSetting;
                           UpdateOCREngineSettings(settings, true);
                           OCRResultValues result = this.OcrCurrentIndexField(rect,
                               GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id,
                               CurrentJob.Profile.OCRSettings.TemplateZones).Clip);
                            if (result != null && result.TextValues != null && result.TextValues.Length > 0)
                            {
                                value = result.TextValues[0];
                                confidence = result.ConfidenceValues[0];
                            }
                        }
                        
                        // With a value, both the value and the adjusted zone are stored. Without
                        // one, the zone id is kept but the rectangle is stored empty.
                        if (!string.IsNullOrEmpty(value))
                        {
                            SetIndexValue(CurrentIndexField.Id, value, confidence, true);
                            UpdateCurrentIndexValueZone(GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, 
                                CurrentJob.Profile.OCRSettings.TemplateZones).ZoneId, rect,
                                GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, 
                                CurrentJob.Profile.OCRSettings.TemplateZones).Clip, true);
                        }
                        else
                        {
                            if (rect != Rectangle.Empty)
                            {
                                UpdateCurrentIndexValueZone(GetIndexFieldZoneInfoByMode(CurrentJob.CurrentIndexField.Id, 
                                    CurrentJob.Profile.OCRSettings.TemplateZones).ZoneId, Rectangle.Empty, false, false);
                            }
                            else
                            {
                                UpdateCurrentIndexValueZone(Guid.Empty, Rectangle.Empty, false, false);
                            }
                        }                        
                    }
                    else
                    {
                        UpdateCurrentIndexValueZone(Guid.Empty, Rectangle.Empty, false, false);
                    }

                    // Removes the temporary classification image; a failed delete is ignored.
                    if (!string.IsNullOrEmpty(imageName) && File.Exists(imageName))
                    {
                        try
                        {
                            File.Delete(imageName);
                        }
                        catch { }                        
                    }
                    // Returning here skips the final clear below, because the value zone has
                    // already been written.
                    return;
                }                               
            }
            // Reached when there is no mode zone info or its rectangle is empty, and it clears the
            // value zone.
            UpdateCurrentIndexValueZone(Guid.Empty, Rectangle.Empty, false, false);
        }
        /// <summary>
        /// This method can get the matching barcode's information with the zone. if doesn't matching barcode with the zone, return an empty barcode 
        /// </summary>
        /// <param name="zone"></param>
        /// <returns></returns>
        public BarcodeDetected DetectBarcodesWithZone(Rectangle zone, BarcodeDetected[] barcodes)
        {
            // With no match, a default BarcodeDetected is returned; callers treat an empty value
            // with type None as "no barcode".
            BarcodeDetected result = new BarcodeDetected();
            // An empty barcodes array returns the default result, which callers read as no
            // barcode.
            for (int i = 0; i < barcodes.Length; i++)
            {
                BarcodeDetected barcode = barcodes[i];
                int intersectPercentage = GetIntersectPercentage(zone, barcode);

                // The overlap is the share of the barcode's own area that lies inside the zone,
                // compared with the ZonalBarcodeThreshold app setting.
                if (intersectPercentage >= AppSettingsManager.GetInstance().ZonalBarcodeThreshold)
                {
                    if (string.IsNullOrEmpty(result.Value) && result.BarcodeType == BarcodeTypeFlags.None)
                    {
                        result = barcode;
                    }
                    else
                    {
                        // Among barcodes above the threshold, the topmost one wins, and ties on Y
                        // go to the leftmost. For example, (50,10) beats (20,40), and (20,10)
                        // beats (50,10).
                        if ((barcode.Y < result.Y) || ((result.Y==barcode.Y) && (barcode.X < result.X)))
                        {
                            result = barcode;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns, as a whole percent, how much of the barcode's area lies inside the zone.
        /// </summary>
        private int GetIntersectPercentage(Rectangle zone, BarcodeDetected barcode)
        {
            Rectangle barcodeRectangle = new Rectangle(barcode.X ,barcode.Y ,barcode.Width ,barcode.Height);
            Rectangle zoneRectangle = zone;
            // Intersect leaves an empty rectangle when there is no overlap, so the area becomes 0.
            zoneRectangle.Intersect(barcodeRectangle);          
            int intersectArea = zoneRectangle.Height * zoneRectangle.Width;
            int barcodeArea =  barcode.Height *  barcode.Width;
            double percent = 0;
            // A barcode with zero area gives 0 percent instead of dividing by zero.
            if (barcodeArea > 0)
            {
                percent = intersectArea / (double)barcodeArea;
            }
            // Truncated, not rounded. For example, zone (0,0,100,50) and barcode (80,10,40,20)
            // overlap in 20×20=400 of 800, which gives 50.
            return (int)(percent * 100);
        }
    }
}
