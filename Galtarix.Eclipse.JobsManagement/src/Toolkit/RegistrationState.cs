using Galtarix.Licensing;
using Galtarix.Scanner;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// What the installation is registered with when no software licence is used: the licence
    /// dongle's serial number (empty without a dongle), the scanner and the program's versions.
    /// </summary>
    public class RegistrationState
    {
        public RegistrationState()
        {
            string serialNumber;
            DongleSN = LicenseService.TryGetDongleSerialNumber(out serialNumber) ? serialNumber : string.Empty;
            Scanner = FolderScanner.ScannerName;
            EclipseVersion = typeof(RegistrationState).Assembly.GetName().Version.ToString();
            VrsVersion = typeof(FolderScanner).Assembly.GetName().Version.ToString();
        }

        public string DongleSN { get; private set; }

        public string Scanner { get; private set; }

        public string EclipseVersion { get; private set; }

        public string VrsVersion { get; private set; }
    }
}
