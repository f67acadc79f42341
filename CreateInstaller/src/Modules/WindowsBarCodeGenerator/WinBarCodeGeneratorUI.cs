/*
 * Supplies the setup and offline-export steps for the bar code generator module. Setup refuses to
 * run unless the product is installed, then shows a modal configuration dialog. MakeOffline reads
 * the installed settings XML and makes sure an offline copy exists under the offline folder. It
 * then copies into that copy each of the module's profiles that the installed settings have and
 * the offline copy lacks, saving only when something was added.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using Module = CI_Build.Modules.WindowsBarCodeGenerator.WinBarCodeGenerator;

namespace CreateInstaller.Modules.WindowsBarCodeGenerator
{
    public class WinBarCodeGeneratorUI : IModuleUI
    {
        public Guid ModuleTypeId
        {
            get
            {
                // A fresh module instance is built on every read only to obtain its type id.
                return new Module().TypeId;
            }
        }

        public bool Setup( string profileName, Guid profileId, bool create, string offlineFolder, CI_Build.Modules.IModule module )
        {
            if ( null == Module.ProductInfo() )
            {
                throw new NoMoreException( module.Description[0][0] + " is not installed on your system.");
            }
            using ( WinBarCodeGeneratorDialog setupDialog = new WinBarCodeGeneratorDialog( (Module) module, profileName, profileId, create, offlineFolder ) )
            {
                // Returns true only if the dialog closed with OK; the using block disposes the
                // dialog either way.
                return DialogResult.OK == setupDialog.ShowDialog();
            }
        }

        public void MakeOffline( string expressBin, string expressDb, string offlineFolder, CI_Build.Modules.IModule module )
        {
            var productInfo = Module.ProductInfo();
            if ( null == productInfo )
            {
                throw new NoMoreException( module.Description[0][0] + " is not installed on your system." );
            }

            // The product's string id names both the folder below the offline folder and the file
            // prefix, so both paths end in the same file name.
            var settingsFile = Path.Combine( Utilities.GetSpecialName( Utilities.SpecialName.ModuleDataDirectory, productInfo.StringId ), productInfo.StringId + "Settings.xml" );
            var offlineSettingsFile = Path.Combine(Path.Combine(offlineFolder, productInfo.StringId), productInfo.StringId + "Settings.xml");

            XmlDocument settingsDocument = new XmlDocument();
            settingsDocument.Load( settingsFile );
            if ( "BarCodeGeneratorSettings" != settingsDocument.DocumentElement.Name )
            {
                throw new NoMoreException( "Bar Code Generator Settings.xml: Invalid format." );
            }
            XmlNodeList profileNameNodes = settingsDocument.SelectNodes( "//BarCodeGeneratorSettings/Profiles/I/Name" );
            if ( !File.Exists( offlineSettingsFile ) )
            {
                Utilities.CreateDirectory( Path.GetDirectoryName( offlineSettingsFile ) );
                // A new offline file starts with an empty Profiles element, which the append below
                // relies on finding.
                File.WriteAllLines( offlineSettingsFile, new string[] { "<BarCodeGeneratorSettings>", "  <Version>0</Version>", "  <Profiles />", "</BarCodeGeneratorSettings>" } );
            }
            XmlDocument offlineDocument = new XmlDocument();
            offlineDocument.Load( offlineSettingsFile );
            if ( "BarCodeGeneratorSettings" != offlineDocument.DocumentElement.Name )
            {
                throw new NoMoreException( $"Bar Code Generator Settings.xml: Invalid format." );
            }
            bool save = false;
            foreach ( var profileName in ( (Module) module ).ProfileNames )
            {
                // Selected again on each pass so profiles appended earlier in this loop count as
                // present, which keeps a repeated profile name from being copied twice.
                XmlNodeList offlineProfileNameNodes = offlineDocument.SelectNodes( "//BarCodeGeneratorSettings/Profiles/I/Name" );
                var xmlNodeOnline = profileNameNodes.Cast<XmlNode>().FirstOrDefault( xmlNode => profileName == xmlNode.InnerText );
                var xmlNodeOffline = offlineProfileNameNodes.Cast<XmlNode>().FirstOrDefault( xmlNode => profileName == xmlNode.InnerText );
                if ( xmlNodeOnline != null && xmlNodeOffline == null )
                {
                    // Deep-imports the whole parent profile element, not just its Name; profiles
                    // already in the offline file are left untouched rather than overwritten.
                    offlineDocument.DocumentElement.SelectSingleNode( "Profiles" ).AppendChild( offlineDocument.ImportNode( xmlNodeOnline.ParentNode, true ) );
                    save = true;
                }
            }
            if ( save )
            {
                offlineDocument.Save( offlineSettingsFile );
            }
        }
    }
}
