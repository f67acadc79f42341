using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// A scanned sheet: its pages, whether to keep their master images, the barcodes read on each
    /// side (a list, maybe empty, for the Frontside and Backside keys) and whether a barcode
    /// separator was found on it.
    /// </summary>
    public class NewSheetAvailableEventArgs : EventArgs
    {
        public NewSheetAvailableEventArgs(Sheet sheet, SaveMasterImage saveMasterImage, SortedList<Page.Type, List<BarcodeDetected>> barcodesForIndexing, bool barcodeSeparatorFound)
        {
            Sheet = sheet;
            SaveMasterImage = saveMasterImage;
            BarcodesForIndexing = barcodesForIndexing;
            BarcodeSeparatorFound = barcodeSeparatorFound;
        }

        public Sheet Sheet { get; private set; }

        public SaveMasterImage SaveMasterImage { get; private set; }

        public SortedList<Page.Type, List<BarcodeDetected>> BarcodesForIndexing { get; private set; }

        public bool BarcodeSeparatorFound { get; private set; }
    }
}
