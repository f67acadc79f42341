// Stand-in for the licensing service (the dongle driver and the software licence store) that
// Eclipse's licence manager asks. It holds no licence and no dongle: every request is refused, so
// the program stays at its demo level and its demo limits stay in force.
namespace Galtarix.Licensing
{
    /// <summary>
    /// The details of an installed licence.
    /// </summary>
    public class LicenseInfo
    {
        public string PartNumber { get; set; }
        public string SerialNumber { get; set; }
        public string ProductCode { get; set; }
        public string LicenseCode { get; set; }
        public string Scanner { get; set; }
        public string ProductVersion { get; set; }
        public string VrsVersion { get; set; }
    }

    public static class LicenseService
    {
        /// <summary>
        /// Looks for a software licence of the product. Always refuses: none is installed.
        /// </summary>
        public static bool TryGetSoftwareLicense(string product, out LicenseInfo license)
        {
            license = null;
            return false;
        }

        /// <summary>
        /// Reads the serial number of the licence dongle. Always refuses: no dongle is attached.
        /// </summary>
        public static bool TryGetDongleSerialNumber(out string serialNumber)
        {
            serialNumber = null;
            return false;
        }
    }
}
