using System;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Scanner;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The scanner side of scan management: the folder scanner, the settings it runs with, and the
    /// making of a sheet's pages from what it feeds.
    /// </summary>
    public class ScanManager
    {
        private readonly EScanSettingsManager m_Settings;
        private readonly string m_WorkFolder;
        private readonly FolderScanner m_Device = new FolderScanner();
        private FolderScan m_FolderScan = new FolderScan();

        internal ScanManager(EScanSettingsManager settings, string workFolder)
        {
            m_Settings = settings;
            m_WorkFolder = workFolder;
            ScannerSettings = new ScannerSettings(settings);
        }

        /// <summary>The folder scanner's settings (the current job's).</summary>
        public FolderScan FolderScan
        {
            get { return m_FolderScan; }
            internal set { m_FolderScan = value ?? new FolderScan(); }
        }

        public ScannerSettings ScannerSettings { get; private set; }

        internal FolderScanner Device
        {
            get { return m_Device; }
        }

        /// <summary>
        /// Opens the scanner on the folder of the ScanElementsFolderPath setting; false when the
        /// folder does not exist.
        /// </summary>
        internal bool Open()
        {
            m_Device.FolderPath = m_Settings.ScanElementsFolderPath.Value;
            m_Device.Duplex = m_Settings.Sides.Value == Sides.Duplex;
            return m_Device.Open();
        }

        /// <summary>
        /// The sheet fed: each side's image written, in the scan colour mode, as a TIFF file of the
        /// work folder, and made a page.
        /// </summary>
        internal Sheet CreateSheet(SheetFedEventArgs e)
        {
            Page front = CreatePage(Page.Type.Frontside, e.InputFile, e.SideFrames[0]);
            Page back = e.SideFrames.Length > 1 ? CreatePage(Page.Type.Backside, e.InputFile, e.SideFrames[1]) : null;
            return new Sheet(front, back);
        }

        private Page CreatePage(Page.Type type, string inputFile, int pageIndex)
        {
            string imageFile = Path.Combine(m_WorkFolder, Guid.NewGuid().ToString("N") + ".tif");
            Utils.ConvertImage(inputFile, pageIndex, imageFile, m_Settings.ScanColorMode.Value);
            Page page = new Page(type, imageFile);
            page.InputFilePath = inputFile;
            page.InputFilePageNumber = pageIndex + 1;
            return page;
        }
    }
}
