// Stand-in for the scanner device (and its driver) that Eclipse's scan management drives: a
// "folder scanner" whose feeder holds the image files of a folder, one sheet per file, taken in
// the order of their names. The files are read, never moved or deleted, so the same folder can be
// scanned again.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Galtarix.Scanner
{
    /// <summary>
    /// A sheet leaving the scanner: the file it was read from and, for each scanned side, the page
    /// of that file holding the side's image (0 for the front, 1 for the back).
    /// </summary>
    public class SheetFedEventArgs : EventArgs
    {
        public SheetFedEventArgs(string inputFile, int sheetNumber, int[] sideFrames)
        {
            InputFile = inputFile;
            SheetNumber = sheetNumber;
            SideFrames = sideFrames;
        }

        public string InputFile { get; private set; }

        /// <summary>1 for the first sheet fed since Open.</summary>
        public int SheetNumber { get; private set; }

        public int[] SideFrames { get; private set; }
    }

    public class FolderScanner
    {
        public const string ScannerName = "FolderScan";

        private static readonly string[] ImageExtensions = { ".tif", ".tiff", ".jpg", ".jpeg", ".png", ".bmp", ".gif" };

        private readonly Queue<string> m_Feeder = new Queue<string>();
        private int m_SheetNumber;
        private volatile bool m_StopRequested;

        /// <summary>Raised, on the thread that called Feed, for each sheet fed.</summary>
        public event EventHandler<SheetFedEventArgs> SheetFed;

        public string Name
        {
            get { return ScannerName; }
        }

        /// <summary>The folder whose image files are the sheets in the feeder.</summary>
        public string FolderPath { get; set; }

        /// <summary>With duplex, the second page of a multi-page file is the sheet's back.</summary>
        public bool Duplex { get; set; }

        public bool IsOpen { get; private set; }

        public bool IsFeeding { get; private set; }

        public bool HasMoreSheets
        {
            get { return m_Feeder.Count > 0; }
        }

        /// <summary>
        /// Loads the feeder with the folder's image files. Returns false, like a scanner that is not
        /// connected, when the folder does not exist.
        /// </summary>
        public bool Open()
        {
            Close();
            if (string.IsNullOrEmpty(FolderPath) || !Directory.Exists(FolderPath))
            {
                return false;
            }
            IEnumerable<string> files = Directory.GetFiles(FolderPath)
                .Where(file => ImageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                .OrderBy(file => Path.GetFileName(file), StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                m_Feeder.Enqueue(file);
            }
            m_SheetNumber = 0;
            IsOpen = true;
            return true;
        }

        /// <summary>
        /// Feeds sheets until the feeder is empty or Stop is called (the sheet being fed is
        /// finished first). An exception thrown by a SheetFed handler ends the feed and is passed
        /// on.
        /// </summary>
        public void Feed()
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The scanner is not open.");
            }
            m_StopRequested = false;
            IsFeeding = true;
            try
            {
                while (!m_StopRequested && m_Feeder.Count > 0)
                {
                    string file = m_Feeder.Dequeue();
                    m_SheetNumber++;
                    int[] sides = (Duplex && PageCount(file) > 1) ? new int[] { 0, 1 } : new int[] { 0 };
                    EventHandler<SheetFedEventArgs> handler = SheetFed;
                    if (handler != null)
                    {
                        handler(this, new SheetFedEventArgs(file, m_SheetNumber, sides));
                    }
                }
            }
            finally
            {
                IsFeeding = false;
            }
        }

        public void Stop()
        {
            m_StopRequested = true;
        }

        public void Close()
        {
            m_Feeder.Clear();
            IsOpen = false;
        }

        private static int PageCount(string file)
        {
            try
            {
                using (Image image = Image.FromFile(file))
                {
                    return image.GetFrameCount(FrameDimension.Page);
                }
            }
            catch (Exception)
            {
                // Formats without pages (or unreadable files) count as one page; reading the image
                // itself is left to whoever takes the sheet.
                return 1;
            }
        }
    }
}
