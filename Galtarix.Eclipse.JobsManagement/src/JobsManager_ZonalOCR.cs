using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Shared;

using Galtarix.Eclipse.JobsManagement.Properties;

namespace Galtarix.Eclipse.JobsManagement
{
    partial class JobsManager
    {
        /// <summary>
        /// Sets a new zone for one index field.
        /// </summary>
        /// <param name="zone">The new zone.</param>
        /// <param name="clip">Clip the value to the zone</param>
        public void SetCurrentIndexFieldZone(Rectangle zone, bool clip)
        {
            // Every later step reads the current field, job, document and page, so nothing is done
            // unless all four are set.
            if ( (CurrentIndexField == null)
                || (CurrentJob == null)
                || (CurrentDocument == null)
                || (CurrentPage == null) ) {
                    return;
            }

            // Pages whose averaged resolution is below 96 DPI are refused here, and the user is
            // shown a message because the second argument is true.
            if (!CanClassificationPage(CurrentPageNumber, true)) {
                return;
            }

            string newValue = String.Empty;
            // A barcode value keeps full confidence; only the OCR branch replaces this 100 with an
            // engine or stored confidence.
            int newConfidence = 100;
            bool needOCR = true;
            Guid newZoneInfoId;

            // A barcode found inside the zone wins over OCR, so the engine is only configured and
            // run when no barcode overlaps the drawn zone.
            if (this.CurrentPage.Page.VrsResults.BarcodeNumFound > 0) {
                BarcodeDetected barcodeResult = DetectBarcodesWithZone(zone, CurrentPage.Page.VrsResults.BarcodesDetected);

                // A detected barcode type with an empty value still suppresses OCR, and the empty
                // value then ends the method below.
                if (!String.IsNullOrEmpty(barcodeResult.Value) || barcodeResult.BarcodeType != BarcodeTypeFlags.None) {
                    needOCR = false;
                    newValue = barcodeResult.Value;
                }
            }

            // update zonal ocr engine settings
            if (needOCR) {
                // get zonal ocr settings
                ZonalOCRSettings ocrSettings = this.GetIndexFieldSettingsByMode(CurrentIndexField.Id, CurrentJob.Profile.OCRSettings.TemplateZones);
                // Engine settings are pushed before reading so the zone is recognised with this
                // field's own settings rather than those of the last field processed.
                UpdateOCREngineSettings(ocrSettings, true);

                OCRResultValues result = OcrCurrentIndexField(zone, clip);
                // Only the first text line and its confidence are used; with no result the field
                // keeps its stored confidence and gets an empty value.
                newValue = (result != null) && (result.TextValues != null) && (result.TextValues.Length > 0) ?
                    result.TextValues[0] : String.Empty;
                newConfidence = (result != null) && (result.TextValues != null) && (result.TextValues.Length > 0) ?
                    result.ConfidenceValues[0] : CurrentDocument.GetConfidenceValue(CurrentIndexField.Id);
            }

            // An empty reading leaves the field value, the memorized zone and the document zone
            // untouched.
            if (String.IsNullOrEmpty(newValue)) {
                return;
            }

            // Stays empty when the zone is not memorized, so the document zone written below
            // carries an empty id and later counts as user defined.
            newZoneInfoId = Guid.Empty;

            // last step only if it's a new choosen zone user defines
            if (!this.CurrentJob.Profile.OCRSettings.TemplateZones
                && this.CurrentJob.Profile.OCRSettings.MemorizeZones)
            {
                // special case where no old ocr region found, a new id guid will be assgined to it.

                if (GetIndexFieldZoneInfoByMode(this.CurrentJob.CurrentIndexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones) == null) 
                {
                    // A memorized zone always gets a fresh id, even when one already exists, so
                    // documents holding the old id no longer match it and are adjusted again.
                    SetIndexFieldZoneInfoByMode(CurrentIndexField.Id, new OCRZoneInfo(Guid.NewGuid(), zone, clip),
                        CurrentJob.Profile.OCRSettings.TemplateZones);
                }
                else
                {
                    GetIndexFieldZoneInfoByMode(this.CurrentJob.CurrentIndexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).ZoneId = Guid.NewGuid();
                    GetIndexFieldZoneInfoByMode(this.CurrentJob.CurrentIndexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).Zone = zone;
                    GetIndexFieldZoneInfoByMode(this.CurrentJob.CurrentIndexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).Clip = clip;
                }
                // The profile languages are copied onto the memorized zone so later re-reads of
                // this zone use the languages in force when it was drawn.
                ZonalOCRHelper.CopyLanguageList(this.CurrentJob.Profile.OCRSettings.Languages, 
                    this.GetIndexFieldZoneInfoByMode(this.CurrentJob.CurrentIndexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).Languages);

                // The sample image is taken from the field's page and is used later as the
                // reference when the zone is adjusted on other pages.
                CreateSampleImageForIndexFieldZone(CurrentIndexField);
                
                // Read after the sample is created so the document zone refers to the same id as
                // the memorized zone.
                newZoneInfoId = this.GetIndexFieldZoneInfoByMode(this.CurrentJob.CurrentIndexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).ZoneId;

            }

            // set the new value to current index field
            SetIndexValue(CurrentIndexField.Id, newValue, newConfidence, false);

            // the new zone is a new user define for current document
            if (this.CurrentJob.Profile.OCRSettings.MemorizeZones) { 
                // Marked processed so the zone is shown at once in the viewer; unprocessed zones
                // are hidden.
                UpdateCurrentIndexValueZone(newZoneInfoId, zone, clip, true);
            }
        }

        /// <summary>
        /// Writes the zone onto the current document and raises the settings-changed event so the
        /// field view reloads; languages come from the memorized zone, which must exist for the
        /// current field.
        /// </summary>
        private void UpdateCurrentIndexValueZone(Guid zoneId, Rectangle zone, bool clip, bool processed)
        {
            if ((this.CurrentIndexField == null)
                || (this.CurrentJob == null)
                || (this.CurrentDocument == null)) {
                    return;
            }

            // The memorized zone is looked up with no null check, so this needs a zone info for
            // the current field in the current mode.
            CurrentDocument.SetIndexAdjustedZone(this.CurrentIndexField.Id, zoneId, 
                zone, clip, this.GetIndexFieldZoneInfoByMode(this.CurrentJob.CurrentIndexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).Languages);
            if (processed) {
                CurrentDocument.MarkZoneProcessed(CurrentIndexField.Id, true);
            }
            // Raise the CurrentIndexFieldSettingsChanged event to reload the view of the current index field
            this.OnCurrentIndexFieldSettingsChanged(IndexFieldSettingChangedType.Zone);
        }

        /// <summary>
        /// Removes all index field zones.
        /// </summary>
        public void RemoveAllIndexFieldZones()
        {
            // Clears the memorized zone of every field, keeping existing zone ids, then recomputes
            // the zones of the whole current document.
            if (CurrentJob == null || IndexFieldsList == null || IndexFieldsList.Length == 0)
            {
                return;
            }

            for (int i = 0; i < IndexFieldsList.Length; i++)
            {
                if (IndexFieldsList[i] != null)
                {
                    // Get the current zone info
                    OCRZoneInfo aZoneInfo = GetIndexFieldZoneInfoByMode(IndexFieldsList[i].Id, CurrentJob.Profile.OCRSettings.TemplateZones);
                    // Delete the sample image if exists
                    if (aZoneInfo != null && !string.IsNullOrEmpty(aZoneInfo.Image) && File.Exists(aZoneInfo.Image))
                    {
                        // A sample image that cannot be deleted is left behind, and the zone is
                        // still cleared.
                        try
                        {
                            File.Delete(aZoneInfo.Image);
                        }
                        catch { }
                    }
                    // Create a new zone info object
                    Guid newZoneInfoId = Guid.NewGuid();
                    // The existing id is kept so documents already bound to this zone still match
                    // it; a new id is only used when no zone info existed.
                    if (aZoneInfo != null) newZoneInfoId = aZoneInfo.ZoneId;
                    SetIndexFieldZoneInfoByMode(IndexFieldsList[i].Id, new OCRZoneInfo(newZoneInfoId, Rectangle.Empty, false), 
                        CurrentJob.Profile.OCRSettings.TemplateZones);
                    // The job field gets its own separate empty zone object, so the two stores
                    // hold distinct instances with equal content.
                    CurrentJob.GetIndexField(IndexFieldsList[i].Id).ZoneInfo = new OCRZoneInfo(newZoneInfoId, Rectangle.Empty, false);
                }
            }

            // Update current document zones
            UpdateCurrentDocumentZones(0);
        }

        /// <summary>
        /// Updates current document zones based on current index field zones.
        /// </summary>
        public void UpdateCurrentDocumentZones(int onPage)
        {
            // Re-derives the document zone of each memorized field and re-runs OCR where the
            // document asks for it; onPage 0 or less covers every page.
            if (CurrentDocument == null) {
                return;
            }

            List<IndexField> zonesToAdjust = new List<IndexField>();
            // Fields to read again, grouped by page number, so each page is read with a single OCR
            // call.
            Dictionary<int, List<Guid>> fieldsToReocr = new Dictionary<int, List<Guid>>();

            // Check all index fields to see whether the zone is updated or not
            for (int i = 0; i < IndexFieldsList.Length; i++)
            {
                IndexField aField = IndexFieldsList[i];
                if (aField != null)
                {
                    if (onPage <= 0 || aField.OnPage == onPage)
                    {
                        OCRZoneInfo aZoneInfo = GetIndexFieldZoneInfoByMode(aField.Id, CurrentJob.Profile.OCRSettings.TemplateZones);
                        if (aZoneInfo != null)
                        {
                            // An empty ZoneId here indicates field-on-page, fields-on-whole-job or it's a
                            // really empty field, ignore these types
                            if (!aZoneInfo.ZoneId.Equals(Guid.Empty))
                            {
                                bool needAdjustZone = false;
                                // Cases 1 to 4 below only decide whether the zone is adjusted;
                                // re-reading is decided separately further down.
                                OCRZoneInfo aConvertedZone = CurrentDocument.GetIndexValueZone(aField.Id);
                                // 1) There is no value zone for the index field yet
                                if (aConvertedZone == null || aConvertedZone.Zone.Equals(Rectangle.Empty))
                                {
                                    needAdjustZone = true;
                                }
                                // 2) The converted id is the id which found in the zone list
                                else if(aConvertedZone.ZoneId.Equals(aZoneInfo.ZoneId))
                                {
                                    // 3) There is no zone for this index field in current document
                                    if (aZoneInfo.Zone.Equals(Rectangle.Empty))
                                    {
                                        needAdjustZone = true;
                                    }
                                    // 4) The zone has been changed by resizing the image
                                    else
                                    {
                                        // A page that cannot be found leaves needAdjustZone false
                                        // for this case.
                                        DiskPage onPageObj = CurrentDocument.GetPage(IndexFieldsList[i].OnPage);
                                        if (onPageObj!= null)
                                        {
                                            needAdjustZone = aConvertedZone.IsImageModified(onPageObj.OutputFileName);
                                        }
                                    }
                                }

                                // file upload changed
                                bool needUpdateZoneWhenNoImage = false;
                                DiskPage diskPage = this.CurrentDocument.GetPage(IndexFieldsList[i].OnPage);
                                if(aConvertedZone != null && diskPage != null)
                                {
                                    // A page whose creation time differs from the time stored with
                                    // the zone was replaced, so the field is adjusted and read
                                    // again.
                                    if(!aConvertedZone.CreationDateTime.Equals(diskPage.CreationDateTime))
                                    {
                                        needUpdateZoneWhenNoImage = true;
                                    }                                        
                                }                                

                                // && binds tighter than ||, so a replaced page forces a re-read
                                // even when the document has no index fields.
                                if ((CurrentDocument.IndexFields.Count > 0) && CurrentDocument.CheckIndexFieldRequiredOCR(aField.Id) ||
                                    needUpdateZoneWhenNoImage
                                    )
                                {
                                    needAdjustZone = true;
                                    // Cleared so the zone stays hidden until OCR has run on it
                                    // again.
                                    aField.IndexFieldInfo.ZoneInfo.Processed = false;
                                    if (fieldsToReocr.Count == 0 || !fieldsToReocr.ContainsKey(aField.OnPage))
                                    {
                                        fieldsToReocr.Add(aField.OnPage, new List<Guid>() { aField.Id });
                                    }
                                    else
                                    {
                                        fieldsToReocr[aField.OnPage].Add(aField.Id);
                                    }
                                }

                                if (needAdjustZone)
                                {
                                    zonesToAdjust.Add(aField);
                                }
                            }
                        }
                    }
                }
            }

            // Re convert template index field zone
            if (zonesToAdjust.Count > 0)
            {
                // One classification image per page, shared by every field on that page; an empty
                // name stands for a page that was not found.
                Dictionary<int, string> zoneFileNames = new Dictionary<int, string>();
                foreach (IndexField aField in zonesToAdjust)
                {
                    if (!zoneFileNames.ContainsKey(aField.OnPage))
                    {
                        DiskPage dPage = CurrentDocument.GetPage(aField.OnPage);
                        if (dPage != null)
                        {
                            zoneFileNames.Add(aField.OnPage, CreateImageForClassification(dPage, false));
                        }
                        else
                        {
                            zoneFileNames.Add(aField.OnPage, string.Empty);
                        }
                    }
                }

                foreach (IndexField aField in zonesToAdjust)
                {
                    OCRZoneInfo aZoneInfo = GetIndexFieldZoneInfoByMode(aField.Id, CurrentJob.Profile.OCRSettings.TemplateZones);
                    string zoneImageFileName = zoneFileNames[aField.OnPage];
                    // Adjust the zone with the current settings
                    Rectangle adjustedZone = ZonalOCRHelper.AdjustZone(aField.IndexFieldInfo.OCRSetting, aZoneInfo.Zone, zoneImageFileName, aZoneInfo.Image);
                    bool processed = false;
                    // The processed flag is read before the zone is written back, then set again
                    // afterwards.
                    OCRZoneInfo undefinedZone = CurrentDocument.GetIndexValueZone(aField.Id);
                    if (undefinedZone != null)
                    {
                        processed = undefinedZone.Processed;
                    }
                    // Set the adjusted zone back
                    CurrentDocument.SetIndexAdjustedZone(aField.Id, aZoneInfo.ZoneId, adjustedZone, aZoneInfo.Clip, aZoneInfo.Languages);
                    // Setting the adjusted zone may reset processed, so a zone that was already
                    // processed is marked again.
                    if (processed)
                    {
                        CurrentDocument.MarkZoneProcessed(aField.Id, true);
                    }
                }

                // remove those temp files
                foreach (string fileNames in zoneFileNames.Values)
                {
                    // Temporary images are deleted after every zone is adjusted; a file that
                    // cannot be deleted is left behind.
                    if (!string.IsNullOrEmpty(fileNames) && File.Exists(fileNames))
                    {
                        try
                        {
                            File.Delete(fileNames);
                        }
                        catch { }
                    }
                }
            }

            if (fieldsToReocr.Count > 0)
            {
                foreach (KeyValuePair<int, List<Guid>> aPage in fieldsToReocr)
                {
                    // OCR runs after the zones are adjusted so each field is read from its new
                    // zone; the required-OCR flag is cleared only afterwards.
                    OcrIndexFields(aPage.Key, aPage.Value.ToArray(), new List<string>());

                    foreach (Guid id in aPage.Value)
                    {
                        CurrentDocument.UpdateIndexFieldRequireOCROnPage(id);
                    }
                }
            }

            // Raise the event to refresh the ui
            RaiseCurrentDocumentZonesUpdated(onPage);
        }

        /// <summary>
        /// Check whether there is a zone can be displayed on current document
        /// </summary>
        /// <returns></returns>
        public bool IsIndexFieldZoneVisibleOnCurrentPage(Guid id)
        {
            // Returns true only for a processed, non-empty document zone of a field that sits on
            // the page now shown.
            if (CurrentJob == null
                || CurrentDocument == null
                || id.Equals(Guid.Empty)
                || CurrentPageNumber <= 0)
            {
                return false;
            }

            // The field must exist in the current job and on the current page
            IndexField field = CurrentJob.GetIndexField(id);
            if (field == null || field.OnPage != this.CurrentPageNumber)
            {
                return false;
            }

            // Check whether the zone exists in current document or not
            OCRZoneInfo zoneInfo = CurrentDocument.GetIndexValueZone(id);
            if (zoneInfo == null || zoneInfo.Zone.Equals(Rectangle.Empty))
            {
                return false;
            }

            // Check whether need to display the zone if not processed yes.
            // Note: for template type there is no need to display the zone if
            // the zone is not processed yet
            if (!zoneInfo.Processed)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Sets the stored confidence of the field to full, for example after a manual edit;
        /// unknown ids are ignored.
        /// </summary>
        public void SetDefaultConfidentForIndexField(Guid id)
        {

            if (this.CurrentJob == null
                || this.CurrentDocument == null
                || this.CurrentDocument.DocumentInfo == null
                || this.CurrentDocument.DocumentInfo.IndexValues == null)
            {
                return;
            }

            
            if (!this.CurrentDocument.DocumentInfo.IndexValues.ContainsKey(id))
            {
                return;
            }
    

            this.CurrentDocument.DocumentInfo.IndexValues[id].Confidence = 100;
            
        }


        /// <summary>
        /// Checks whether confidence can pass in current page
        /// </summary>
        /// <returns>Returns whether confidence can pass in current page</returns>
        public bool IsPassedConfidenceOnCurrentPage(Guid id)
        {
            // Returns true when the document has no stored value for the field, since there is no
            // confidence to fail.
            if (CurrentJob == null
                || CurrentDocument == null
                || id.Equals(Guid.Empty)
                || CurrentPageNumber <= 0)
            {
                return false;
            }

            // The field must exist in the current job and on the current page
            IndexField field = CurrentJob.GetIndexField(id);
            if (field == null || field.OnPage != this.CurrentPageNumber)
            {
                return false;
            }

            if(CurrentDocument.DocumentInfo.IndexValues == null 
                || CurrentDocument.DocumentInfo.IndexValues.Count ==0)
            {
                return true;
            }

            bool idIsIn = false;
            foreach(KeyValuePair<Guid, IndexValueData> val in CurrentDocument.DocumentInfo.IndexValues)
            {
                if(val.Key == id)
                {
                    idIsIn = true;
                }
            }            
            if(!idIsIn)
            {
                return true;
            }

            // A document zone that matches the memorized zone is checked against the field's own
            // threshold; a user defined one uses the threshold of the mode settings.
            if (!IsUserDefinedZone(field.Id))
            {
                return CurrentDocument.GetConfidenceValue(field.Id) >= field.IndexFieldInfo.OCRSetting.IndexFieldConfidenceThreshold;
            }
            else
            {
                return CurrentDocument.GetConfidenceValue(field.Id) >= GetIndexFieldSettingsByMode(field.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).IndexFieldConfidenceThreshold;
            }
        }

        /// <summary>
        /// Check whether the zone value of an index field is defined by user or default defintion
        /// </summary>
        /// <param name="id">Id of the index field</param>
        /// <returns></returns>
        public bool IsUserDefinedZone(Guid id)
        {
            // A document zone with an empty id, or one whose id differs from the memorized zone,
            // counts as user defined; a missing document zone does not.
            if (CurrentJob == null || id.Equals(Guid.Empty) || CurrentDocument == null)
            {
                return false;
            }

            OCRZoneInfo zoneInfo = CurrentDocument.GetIndexValueZone(id);
            if (zoneInfo == null)
            {
                return false;
            }

            // Empty
            if (zoneInfo.ZoneId.Equals(Guid.Empty))
            {
                return true;
            }

            IndexField field = CurrentJob.GetIndexField(id);
            // With no memorized zone to compare against, any document zone counts as user defined.
            if (field == null || GetIndexFieldZoneInfoByMode(field.Id, CurrentJob.Profile.OCRSettings.TemplateZones) == null)
            {
                return true;
            }

            return !GetIndexFieldZoneInfoByMode(field.Id, CurrentJob.Profile.OCRSettings.TemplateZones).ZoneId.Equals(zoneInfo.ZoneId);
        }

        /// <summary>
        /// Gets the zone to track in the image viewer
        /// </summary>
        /// <param name="id">Id of the index field</param>
        /// <returns>The zone</returns>
        public Rectangle GetImageViewerZone(Guid id)
        {
            // Returns the document's adjusted zone, but for a zone that is not user defined it is
            // replaced by the non-empty memorized zone.
            Rectangle viewerZone = Rectangle.Empty;
            if (CurrentJob == null || CurrentDocument == null)
            {
                return viewerZone;
            }

            // try to Get the value zone
            viewerZone = CurrentDocument.GetIndexAdjustedZone(id);
            // If there is a zone defined by user, track it
            // If there is no zone defined by user, track the defined one

            // IsUserDefinedZone returns false if zoneInfo is null
            if (!IsUserDefinedZone(id) && !viewerZone.Equals(Rectangle.Empty))
            {
                IndexField field = CurrentJob.GetIndexField(id);
                if (field != null && GetIndexFieldZoneInfoByMode(field.Id, CurrentJob.Profile.OCRSettings.TemplateZones) != null)
                {
                    if (!GetIndexFieldZoneInfoByMode(field.Id, CurrentJob.Profile.OCRSettings.TemplateZones).Zone.Equals(Rectangle.Empty))
                    {
                        viewerZone = GetIndexFieldZoneInfoByMode(field.Id, CurrentJob.Profile.OCRSettings.TemplateZones).Zone;
                    }
                }
            }

            return viewerZone;
        }

        /// <summary>
        /// Is there a memorized zone?
        /// </summary>
        /// <param name="id">Id of the index field</param>
        /// <returns>Returns if there is a memorized zone or not</returns>
        public bool HasMemorizedZone(Guid id)
        {
            // An empty id asks whether any job field has a non-empty memorized zone; fields
            // without zone info are skipped.
            if (CurrentJob == null) {
                return false;
            }

            // id is empty, check the zones of all index fields.
            if (id.Equals(Guid.Empty)) {
                foreach (IndexField aField in CurrentJob.IndexFields)
                {
                    OCRZoneInfo aZoneInfo = this.GetIndexFieldZoneInfoByMode(aField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones);
                    if (aZoneInfo != null && aZoneInfo.Zone != Rectangle.Empty) {
                        return true;
                    }
                }
                return false;
            } else {
                IndexField field = CurrentJob.GetIndexField(id);
                if (field != null) {
                    OCRZoneInfo aZoneInfo = this.GetIndexFieldZoneInfoByMode(field.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones);
                    return aZoneInfo != null && !aZoneInfo.Zone.Equals(Rectangle.Empty);
                }
                return false;
            }
        }


        private string CreateImageForClassification(DiskPage page, bool isSample)
        {
            if (page != null) 
            {
                // Requesting the page again makes the document produce its output image file when
                // it is missing from disk.
                if (!File.Exists(page.OutputFileName))
                {
                    page.OfDocument.GetPage(page.Number);
                }

                // Use the short path name here to keep it compatible with COM calls.
                string sourceFile = Utilities.ToShortPathName(page.OutputFileName);
                // Samples are kept in the job folder; classification images go to a shared
                // temporary folder and are deleted by the caller.
                string destFolder = isSample?
                    Paths.JobZonalSamplesPath(Storage.GetJob(StorageMode.Disk).GetJobPath(this.CurrentJob.Name, false))
                    : ZonalOCRHelper.Classifier_TempFolder;

                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }

                string destFile = Path.Combine(destFolder, ZonalOCRHelper.GetRandomTifFileName());
                // Random names are drawn again until one is unused, so an existing file is never
                // overwritten.
                while (File.Exists(destFile))
                {
                    destFile = Path.Combine(destFolder, ZonalOCRHelper.GetRandomTifFileName());
                }

                // Create an empty file for that name
                FileStream aStream = File.Create(destFile);
                aStream.Close();

                destFile = Utilities.ToShortPathName(destFile);

                // copy if full color, otherwise convert to black and white
                if (page.OutputImageColorMode == ColorMode.Color) 
                {
                    File.Copy(sourceFile, destFile, true);
                } else {
                    // Conversions share a library lock; on failure an empty name is returned and
                    // the empty file stays on disk.
                    lock (ImageStorage.Lock) {
                        try {
                            ImageStorage.ConvertToBW(sourceFile, destFile);
                        }
                        catch (Exception ex) {
                            LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                            destFile = string.Empty;
                        }
                    }
                }

                return destFile;
            }

            return string.Empty;
        }

        private void CreateSampleImageForIndexFieldZone(IndexField indexField)
        {
            // The old sample is deleted before the new one is made so the zone never points at a
            // stale image.
            DiskPage page = CurrentDocument.GetPage(indexField.OnPage);

            // Remove the old file first
            if (File.Exists(GetIndexFieldZoneInfoByMode(indexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).Image))
            {
                try
                {
                    File.Delete(GetIndexFieldZoneInfoByMode(indexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).Image);
                }
                catch { }
            }
            
            // Create new bw-image for this indexfield
            GetIndexFieldZoneInfoByMode(indexField.Id, this.CurrentJob.Profile.OCRSettings.TemplateZones).Image = CreateImageForClassification(page, true);
        }

        /// <summary>
        /// Check whether current document can classification
        /// </summary>
        /// <param name="onPage">Page number to be checked</param>
        /// <param name="showMessage">If show Message</param>
        /// <returns>Can classification or not</returns>
        public bool CanClassificationPage(int onPage, bool showMessage)
        {
            // Page numbers outside the document are allowed; only a real page with low resolution
            // is refused.
            if (onPage <= 0 || CurrentDocument.Pages.Count < onPage)
            {
                return true;
            }

            DiskPage aDiskPage = CurrentDocument.Pages[onPage - 1];
            // Horizontal and vertical DPI are averaged with integer division, e.g. 200 and 100
            // give 150, and 95 and 96 give 95.
            int averageDpi = (aDiskPage.Page.VrsResults.ImageHDPI + aDiskPage.Page.VrsResults.ImageVDPI) / 2;
            if (averageDpi >= 96)
            {
                return true;
            }

            if (showMessage)
            {
                EclipseMessageBox.ShowMessage(Resources.Msg_CanClassificationPage);
            }

            return false;
        }
    }
}
