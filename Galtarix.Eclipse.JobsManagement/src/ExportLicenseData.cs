/*
 * Captures a snapshot of licensing details when constructed and exposes them as read-only string
 * properties. The constructor chooses one of two sources: when ToolkitManager reports a software
 * license, seven values come from its license manager; otherwise four come from a new
 * RegistrationState. LicenseLevel and LicenseState are added in both cases. Each property looks up
 * its own key in the shared dictionary and returns an empty string when that key was never added,
 * so callers can read every property whichever branch ran.
 */
using System;
using System.Collections.Generic;

using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.Toolkit;

namespace Galtarix.Eclipse.JobsManagement
{
    [Serializable]
    public class ExportLicenseData : IApplication
    {
        /// <summary>
        /// Keyed by fixed names that match the properties. It is filled only in the constructor and
        /// never written afterward, so the values reflect the license at the moment the object was
        /// built.
        /// </summary>
        private Dictionary<string, string> m_LicenseData = new Dictionary<string, string>();

        public ExportLicenseData()
        {
            // Picks the source of the license values. The two branches add different key sets.
            if ( ToolkitManager.UsingSoftwareLicense )
            {
                m_LicenseData.Add( "PartNumber", ToolkitManager.TheLicenseManager.CurrentPartNumber );
                m_LicenseData.Add( "SerialNumber", ToolkitManager.TheLicenseManager.CurrentSerialNumber );
                m_LicenseData.Add( "ProductCode", ToolkitManager.TheLicenseManager.CurrentProductCode );
                m_LicenseData.Add( "LicenseCode", ToolkitManager.TheLicenseManager.CurrentLicenseCode );
                m_LicenseData.Add( "Scanner", ToolkitManager.TheLicenseManager.CurrentScanner );
                m_LicenseData.Add( "ProductVersion", ToolkitManager.TheLicenseManager.CurrentProductVersion );
                m_LicenseData.Add( "VrsVersion", ToolkitManager.TheLicenseManager.CurrentVrsVersion );
            }
            else
            {
                // This branch adds no PartNumber, ProductCode or LicenseCode, so those three
                // properties return string.Empty for such an instance.
                RegistrationState registrationState = new RegistrationState();
                m_LicenseData.Add( "SerialNumber", registrationState.DongleSN );
                m_LicenseData.Add( "Scanner", registrationState.Scanner );
                m_LicenseData.Add( "ProductVersion", registrationState.EclipseVersion );
                m_LicenseData.Add( "VrsVersion", registrationState.VrsVersion );
            }
            // Added after either branch. Dictionary.Add throws on a duplicate key, and neither
            // branch adds these two keys, so the adds cannot collide.
            m_LicenseData.Add( "LicenseLevel", ToolkitManager.AboutBoxLicenseLevel() );
            m_LicenseData.Add( "LicenseState", ToolkitManager.AboutBoxLicenseState() );
        }

        #region Properties

        public string PartNumber
        {
            get
            {
                // A missing key yields string.Empty rather than an exception. Every property below
                // follows the same lookup pattern.
                if ( !m_LicenseData.TryGetValue( "PartNumber", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }

        public string SerialNumber
        {
            get
            {
                if ( !m_LicenseData.TryGetValue( "SerialNumber", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }

        public string ProductCode
        {
            get
            {
                if ( !m_LicenseData.TryGetValue( "ProductCode", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }

        public string LicenseCode
        {
            get
            {
                if ( !m_LicenseData.TryGetValue( "LicenseCode", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }

        public string LicenseLevel
        {
            get
            {
                if ( !m_LicenseData.TryGetValue( "LicenseLevel", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }

        public string LicenseState
        {
            get
            {
                if ( !m_LicenseData.TryGetValue( "LicenseState", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }

        public string Scanner
        {
            get
            {
                if ( !m_LicenseData.TryGetValue( "Scanner", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }

        public string ProductVersion
        {
            get
            {
                if ( !m_LicenseData.TryGetValue( "ProductVersion", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }

        public string VrsVersion
        {
            get
            {
                if ( !m_LicenseData.TryGetValue( "VrsVersion", out string result ) )
                {
                    return string.Empty;
                }
                return result;
            }
        }
        #endregion

    }
}
