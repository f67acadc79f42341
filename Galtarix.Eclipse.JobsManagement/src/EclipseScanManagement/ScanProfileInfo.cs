namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// A scan profile of a scanner: its name, and whether it comes with the scanner.
    /// </summary>
    public class ScanProfileInfo
    {
        public ScanProfileInfo(string scannerName, string profileName, bool isPredefined)
        {
            ScannerName = scannerName;
            ProfileName = profileName;
            IsPredefined = isPredefined;
        }

        public string ScannerName { get; private set; }

        public string ProfileName { get; private set; }

        public bool IsPredefined { get; private set; }
    }
}
