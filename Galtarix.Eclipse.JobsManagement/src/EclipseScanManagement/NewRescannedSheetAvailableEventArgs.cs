/*
 * Carries a rescanned sheet, its SaveMasterImage value, the barcodes found per page type and the
 * feeder used; all are fixed in the constructor because every setter is private.
 */
using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// A sheet scanned again to replace the selected one, with the feeder it came from.
    /// </summary>
    public class NewRescannedSheetAvailableEventArgs : EventArgs
    {
        /// <summary>
        /// Stores each argument as given, without null checks, so handlers may receive null for any
        /// property.
        /// </summary>
        public NewRescannedSheetAvailableEventArgs(Sheet sheet, SaveMasterImage saveMasterImage, SortedList<Page.Type, List<BarcodeDetected>> barcodesForIndexing, Feeder rescanFeeder)
        {
            Sheet = sheet;
            SaveMasterImage = saveMasterImage;
            BarcodesForIndexing = barcodesForIndexing;
            RescanFeeder = rescanFeeder;
        }

        public Sheet Sheet { get; private set; }

        public SaveMasterImage SaveMasterImage { get; private set; }

        /// <summary>
        /// Keyed by page type, so each type appears once, in sorted order, with its list of
        /// detected barcodes.
        /// </summary>
        public SortedList<Page.Type, List<BarcodeDetected>> BarcodesForIndexing { get; private set; }

        public Feeder RescanFeeder { get; private set; }
    }
}
