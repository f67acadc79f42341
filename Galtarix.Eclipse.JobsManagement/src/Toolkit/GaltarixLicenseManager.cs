using System;
using Galtarix.Licensing;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The program's licence: asks the licensing service for a software licence. Without one the
    /// program runs at its demo level (EclipseLicenseLevel.Demo), whose limits the JobsManager
    /// enforces.
    /// </summary>
    public class GaltarixLicenseManager
    {
        /// <summary>
        /// Ties a page image to the licence level it was captured at.
        /// </summary>
        [Serializable]
        public class ImageValidator
        {
            public ImageValidator(ImageInfo image, EclipseLicenseLevel licenseLevel)
            {
                Image = image;
                LicenseLevel = licenseLevel;
            }

            public ImageInfo Image { get; private set; }

            public EclipseLicenseLevel LicenseLevel { get; private set; }
        }

        private const string ProductName = "Eclipse";

        private LicenseInfo m_License;

        internal GaltarixLicenseManager()
        {
            Refresh();
        }

        public static ImageValidator GetImageValidator(ImageInfo image, EclipseLicenseLevel licenseLevel)
        {
            return new ImageValidator(image, licenseLevel);
        }

        internal bool HasSoftwareLicense
        {
            get { return m_License != null; }
        }

        /// <summary>
        /// No licence level above the demo one is ever granted.
        /// </summary>
        internal EclipseLicenseLevel LicenseLevel
        {
            get { return EclipseLicenseLevel.Demo; }
        }

        public string CurrentPartNumber
        {
            get { return LicenseValue(license => license.PartNumber); }
        }

        public string CurrentSerialNumber
        {
            get { return LicenseValue(license => license.SerialNumber); }
        }

        public string CurrentProductCode
        {
            get { return LicenseValue(license => license.ProductCode); }
        }

        public string CurrentLicenseCode
        {
            get { return LicenseValue(license => license.LicenseCode); }
        }

        public string CurrentScanner
        {
            get { return LicenseValue(license => license.Scanner); }
        }

        public string CurrentProductVersion
        {
            get { return LicenseValue(license => license.ProductVersion); }
        }

        public string CurrentVrsVersion
        {
            get { return LicenseValue(license => license.VrsVersion); }
        }

        private string LicenseValue(Func<LicenseInfo, string> value)
        {
            return HasSoftwareLicense ? value(m_License) : string.Empty;
        }

        /// <summary>
        /// Asks the licensing service again for the product's software licence.
        /// </summary>
        internal void Refresh()
        {
            LicenseInfo license;
            m_License = LicenseService.TryGetSoftwareLicense(ProductName, out license) ? license : null;
        }
    }
}
