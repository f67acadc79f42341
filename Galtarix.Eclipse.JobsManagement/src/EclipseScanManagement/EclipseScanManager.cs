using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Tools;
using Galtarix.Scanner;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// Runs the scanner: Scan, Rescan, RescanInsert and RescanMultifeed feed the sheets waiting in
    /// the scanner and raise, for each, the event of that kind of scan, then ScanStatusChanged
    /// once the scan has ended. Scanning runs on the caller's thread: the events are raised, and
    /// handled, before the call returns. Holds the scan settings and corrections managers.
    /// </summary>
    public class EclipseScanManager
    {
        private const string WorkFolderName = "EclipseScan";

        private static readonly object s_Lock = new object();
        private static EclipseScanManager s_Instance;

        private readonly string m_WorkFolder;
        private volatile bool m_StopRequested;
        private bool m_RescanRequested;

        public static EclipseScanManager GetInstance()
        {
            lock (s_Lock)
            {
                if (s_Instance == null)
                {
                    s_Instance = new EclipseScanManager();
                }
                return s_Instance;
            }
        }

        private EclipseScanManager()
        {
            m_WorkFolder = CreateWorkFolder();
            CurrentScanMode = ScanMode.NONE;
            EScanSettingsManager = new EScanSettingsManager(this);
            ECorrectionsManager = new ECorrectionsManager(this);
            EBackgroundCorrectionsManager = new EBackgroundCorrectionsManager(this);
            ScanManager = new ScanManager(EScanSettingsManager, m_WorkFolder);
            ScanManager.Device.SheetFed += Device_SheetFed;
        }

        #region Events

        public event EventHandler<NewSheetAvailableEventArgs> NewSheetAvailable;

        public event EventHandler<NewSheetAvailableEventArgs> NewMultifeedSheetAvailable;

        public event EventHandler<NewRescannedSheetAvailableEventArgs> NewRescannedSheetAvailable;

        public event EventHandler<NewSheetAvailableEventArgs> NewInsertSheetAvailable;

        public event EventHandler<NextRescanEventArgs> NextRescan;

        public event EventHandler<ScanStatusChangedEventArgs> ScanStatusChanged;

        /// <summary>A correction changed a page's images.</summary>
        public event EventHandler<ImageUpdatedEventArgs> CorrectionsManagerImageUpdated;

        /// <summary>A page was just scanned (Page null: the preview is cleared).</summary>
        public event EventHandler<ImageUpdatedEventArgs> PreviewImageUpdated;

        /// <summary>The page made current has no master image file.</summary>
        public event EventHandler<ImageUpdatedEventArgs> NoRawImageInTargetPage;

        #endregion Events

        #region Properties

        public EScanSettingsManager EScanSettingsManager { get; private set; }

        public ECorrectionsManager ECorrectionsManager { get; private set; }

        public EBackgroundCorrectionsManager EBackgroundCorrectionsManager { get; private set; }

        public ScanManager ScanManager { get; private set; }

        /// <summary>NONE unless a scan is running.</summary>
        public ScanMode CurrentScanMode { get; private set; }

        /// <summary>
        /// The scanner reserved for this workstation's jobs even when not connected: none.
        /// </summary>
        public string ReservedScannerName
        {
            get { return string.Empty; }
        }

        #endregion Properties

        #region Scanning

        /// <summary>Scans the sheets in the feeder, raising NewSheetAvailable for each.</summary>
        public void Scan(ScanMode scanMode)
        {
            Run(scanMode == ScanMode.NONE ? ScanMode.Append : scanMode);
        }

        /// <summary>
        /// Scans a sheet to replace the selected one (NewRescannedSheetAvailable). While sheets are
        /// left, NextRescan asks for the next one: calling Rescan from its handler takes it.
        /// </summary>
        public void Rescan(int rescanSideCount)
        {
            if (CurrentScanMode == ScanMode.Rescan)
            {
                m_RescanRequested = true;
                return;
            }
            Run(ScanMode.Rescan);
        }

        /// <summary>Scans the sheets in the feeder, raising NewInsertSheetAvailable for each.</summary>
        public void RescanInsert()
        {
            Run(ScanMode.Insert);
        }

        /// <summary>Scans the sheets in the feeder, raising NewMultifeedSheetAvailable for each.</summary>
        public void RescanMultifeed()
        {
            Run(ScanMode.Multifeed);
        }

        /// <summary>Ends the running scan once the sheet being fed is handled.</summary>
        public void StopScan()
        {
            m_StopRequested = true;
            ScanManager.Device.Stop();
        }

        private void Run(ScanMode scanMode)
        {
            if (CurrentScanMode != ScanMode.NONE)
            {
                OnScanStatusChanged(new ScanStatusChangedEventArgs(EclipseScanStatus.ErrorScanDeviceBusyOpen));
                return;
            }
            if (!ScanManager.Open())
            {
                OnScanStatusChanged(new ScanStatusChangedEventArgs(EclipseScanStatus.ErrorScanNoScanner));
                return;
            }
            EclipseScanStatus status = EclipseScanStatus.Stopped;
            CurrentScanMode = scanMode;
            m_StopRequested = false;
            try
            {
                ScanManager.Device.Feed();
            }
            catch (Exception ex)
            {
                status = EclipseScanStatus.ErrorInScan;
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
            finally
            {
                ScanManager.Device.Close();
                CurrentScanMode = ScanMode.NONE;
            }
            OnScanStatusChanged(new ScanStatusChangedEventArgs(status));
        }

        private void Device_SheetFed(object sender, SheetFedEventArgs e)
        {
            Sheet sheet = ScanManager.CreateSheet(e);
            bool barcodeSeparatorFound;
            SortedList<Page.Type, List<BarcodeDetected>> barcodes = ReadBarcodes(sheet, out barcodeSeparatorFound);
            EScanSettingsManager.SetLastPageScanned(sheet.Front);
            foreach (Page page in sheet.Pages)
            {
                OnPreviewImageUpdated(new ImageUpdatedEventArgs(page, ImageStatus.OK, ECGMIDs.EV_OUTPUT_IMAGE_UPDATED));
            }

            switch (CurrentScanMode)
            {
                case ScanMode.Rescan:
                    Raise(NewRescannedSheetAvailable, new NewRescannedSheetAvailableEventArgs(sheet, SaveMasterImage.Yes, barcodes, EScanSettingsManager.RescanFeeder.Value));
                    m_RescanRequested = false;
                    if (!m_StopRequested && ScanManager.Device.HasMoreSheets)
                    {
                        Raise(NextRescan, new NextRescanEventArgs());
                    }
                    if (!m_RescanRequested)
                    {
                        ScanManager.Device.Stop();
                    }
                    break;
                case ScanMode.Insert:
                    Raise(NewInsertSheetAvailable, new NewSheetAvailableEventArgs(sheet, SaveMasterImage.Yes, barcodes, barcodeSeparatorFound));
                    break;
                case ScanMode.Multifeed:
                    Raise(NewMultifeedSheetAvailable, new NewSheetAvailableEventArgs(sheet, SaveMasterImage.Yes, barcodes, barcodeSeparatorFound));
                    break;
                default:
                    Raise(NewSheetAvailable, new NewSheetAvailableEventArgs(sheet, SaveMasterImage.Yes, barcodes, barcodeSeparatorFound));
                    break;
            }
        }

        /// <summary>
        /// The barcodes of each side, read when the job indexes barcodes or separates documents by
        /// barcode; a barcode on a sheet separates documents in that mode.
        /// </summary>
        private SortedList<Page.Type, List<BarcodeDetected>> ReadBarcodes(Sheet sheet, out bool barcodeSeparatorFound)
        {
            EScanSettingsManager settings = EScanSettingsManager;
            bool separateByBarcode = settings.DocumentSeparationEnable.Value && settings.DocumentSeparationMode.Value == DocumentSeparationMode.BarCodeSeparator;
            bool read = separateByBarcode || settings.BarcodeIndex.Value;
            SortedList<Page.Type, List<BarcodeDetected>> barcodes = new SortedList<Page.Type, List<BarcodeDetected>>();
            barcodes.Add(Page.Type.Frontside, read && sheet.Front != null ? BarcodeDetected.Read(sheet.Front.OutputImage.Filename) : new List<BarcodeDetected>());
            barcodes.Add(Page.Type.Backside, read && sheet.Back != null ? BarcodeDetected.Read(sheet.Back.OutputImage.Filename) : new List<BarcodeDetected>());
            // The pages keep what was read, where zonal OCR finds a barcode in a zone.
            if (sheet.Front != null) sheet.Front.VrsResults.BarcodesDetected = barcodes[Page.Type.Frontside].ToArray();
            if (sheet.Back != null) sheet.Back.VrsResults.BarcodesDetected = barcodes[Page.Type.Backside].ToArray();
            BarcodeDetected separator = barcodes.Values.SelectMany(list => list).FirstOrDefault();
            barcodeSeparatorFound = separateByBarcode && separator != null;
            if (barcodeSeparatorFound)
            {
                settings.LastBarcodeDetectedForSeparation = separator.Value;
            }
            return barcodes;
        }

        #endregion Scanning

        #region Background corrections undo

        /// <summary>
        /// Opens the undo session that groups background corrections with the action that made
        /// them.
        /// </summary>
        public UndoSession Vrs_BeginBackgroundUndoSession()
        {
            return new UndoSession();
        }

        /// <summary>
        /// Closes a session opened by Vrs_BeginBackgroundUndoSession: its actions become one undo
        /// step. The background corrections keep no undo data of their own (the action added to the
        /// session undoes them by applying the earlier values again).
        /// </summary>
        public void Vrs_CommitBackgroundUndoSession(UndoSession session)
        {
            session.Commit();
        }

        #endregion Background corrections undo

        /// <summary>
        /// Stops scanning and removes the scanned images' work folder.
        /// </summary>
        public void Exit()
        {
            StopScan();
            try
            {
                Directory.Delete(m_WorkFolder, true);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        internal void OnCorrectionsManagerImageUpdated(ImageUpdatedEventArgs e)
        {
            Raise(CorrectionsManagerImageUpdated, e);
        }

        internal void OnPreviewImageUpdated(ImageUpdatedEventArgs e)
        {
            Raise(PreviewImageUpdated, e);
        }

        internal void OnNoRawImageInTargetPage(ImageUpdatedEventArgs e)
        {
            Raise(NoRawImageInTargetPage, e);
        }

        private void OnScanStatusChanged(ScanStatusChangedEventArgs e)
        {
            Raise(ScanStatusChanged, e);
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The scanned images of this process are written to EclipseScan/process id in the temporary
        /// folder; the folders of processes no longer running are removed.
        /// </summary>
        private static string CreateWorkFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), WorkFolderName);
            int processId = Process.GetCurrentProcess().Id;
            if (Directory.Exists(root))
            {
                foreach (string folder in Directory.GetDirectories(root))
                {
                    int id;
                    if (int.TryParse(Path.GetFileName(folder), out id) && id != processId && !IsRunning(id))
                    {
                        try
                        {
                            Directory.Delete(folder, true);
                        }
                        catch (IOException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                }
            }
            string workFolder = Path.Combine(root, processId.ToString());
            Directory.CreateDirectory(workFolder);
            return workFolder;
        }

        private static bool IsRunning(int processId)
        {
            try
            {
                using (Process process = Process.GetProcessById(processId))
                {
                    return !process.HasExited;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
