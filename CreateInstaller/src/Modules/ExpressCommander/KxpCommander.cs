/*
 * Treats the installed Commander application as an installer module. It finds the product through
 * a subkey, named by ApplicationId, under a vendor key of HKLM\SOFTWARE, and Setup, Build and
 * ProductInfo() all depend on that subkey being present. Serialize stores only a format number.
 * Build copies the install folder into the package and writes a format 1000 record, from which
 * Deserialize keeps just the version that Equals compares.
 */
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;

namespace CreateInstaller.Modules.ExpressCommander
{
    public class KxpCommander : IModule, ISerializable
    {
        public Guid TypeId { get { return new Guid("{4F043339-2D2C-41CC-9077-51734520FD11}"); } }
        public string Label { get { return "Express,Applications"; } }
        public string Category { get { return "Module"; } }

        internal static string DisplayName { get { return "Commander"; } }
        /// <summary>
        /// Guid.ToString() yields the lowercase hyphenated form without braces, and that text is
        /// the registry subkey name opened in both lookups below.
        /// </summary>
        private static Guid ApplicationId { get { return new Guid("{60dc7a2e-feb4-4520-a7c0-890f3fda5a3d}"); } }

        /// <summary>
        /// Two rows: the first holds only the display name and the second is an empty array.
        /// </summary>
        public string[][] Description
        {
            get
            {
                return new[]
                    {
                        new[] {DisplayName},
                        new string[0]
                    };
            }
        }


        /// <summary>
        /// Matches only another KxpCommander whose version equals this one, ignoring case under the
        /// current culture; baseInstaller and productName are not consulted.
        /// </summary>
        public bool Equals(IModule module, bool baseInstaller, string productName)
        {
            var x = module as KxpCommander;
            if (null == x)
            {
                return false;
            }

            // A module read from format 0 data has an empty version, so it takes the version of
            // the product installed on this machine, written into x itself. If the product is
            // missing, x keeps its empty version.
            if (String.IsNullOrEmpty(x.Version) && null != ProductInfo())
            {
                x.Version = ProductInfo().Version;
            }

            if (0 != string.Compare(Version, x.Version, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empty for modules made with the parameterless constructor; the other constructor stores
        /// whatever it is given, including null.
        /// </summary>
        internal string Version = String.Empty;

        /// <summary>
        /// Overload resolution picks this constructor for new KxpCommander(), so Version stays
        /// String.Empty rather than null.
        /// </summary>
        public KxpCommander()
        {
        }

        public KxpCommander(string version = null)
        {
            Version = version;
        }

        /// <summary>
        /// Deserialize object from a string
        /// </summary>
        /// <param name="reader">text deserializer</param>
        /// <returns>deserialized object</returns>
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Format 0 is what Serialize writes and carries no data. Format 1000 is the record
            // Build writes, a run of tokens ended by "XX".
            int version = reader.ReadInt32();
            switch (version)
            {
                case 0:
                    return new KxpCommander();
                case 1000:
                    {
                        string commanderVersion = null;
                        while (true)
                        {
                            var token = reader.ReadString();
                            if ("XX" == token)
                            {
                                break;
                            }
                            else if ("CC" == token)
                            {
                                // These five reads pass over name, id, string id, category and
                                // file name in the order Build writes them, so the sixth read gets
                                // the version and ReadArrayString consumes the targets.
                                reader.ReadString();
                                reader.ReadString();
                                reader.ReadString();
                                reader.ReadString();
                                reader.ReadString();
                                commanderVersion = reader.ReadString();
                                reader.ReadArrayString();
                            }
                        }
                        // With several "CC" entries the last version wins; with none the version
                        // is null.
                        return new KxpCommander(commanderVersion);
                    }
                default:
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        /// <summary>
        /// Serialize object to a string
        /// </summary>
        /// <param name="writer">text serializer</param>
        public void Serialize(TextSerializer writer)
        {
            // Only the format number is stored, so a reloaded module gets its version from the
            // installed product when Equals runs.
            writer.Write(0);
        }

        /// <summary>
        /// No dialog is shown: it only requires the product to be installed, throwing otherwise,
        /// and returns create as the result.
        /// </summary>
        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder)
        {
            var productInfo = ProductInfo();
            if (null == productInfo)
            {
                throw new NoMoreException(DisplayName + " is not installed on your system.");
            }
            return create;
        }

        internal ProductInfo ProductInfo()
        {
            return ProductInfo(DisplayName);
        }

        /// <summary>
        /// Returns null unless productName equals DisplayName ignoring case, and also when the
        /// vendor key or the product subkey is absent.
        /// </summary>
        public ProductInfo ProductInfo(string productName)
        {
            if (0 == string.Compare(DisplayName, productName, StringComparison.CurrentCultureIgnoreCase))
            {
                using (var commandLocationKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\DorreNia"))
                {
                    if (null != commandLocationKey)
                    {
                        var applicationId = ApplicationId.ToString();
                        using (var productKey = commandLocationKey.OpenSubKey(applicationId))
                        {
                            if (null != productKey)
                            {
                                // InstallLocation holds a file path: its file name becomes the
                                // product file name and that file's version resource supplies the
                                // version. Targets is split on ';', so "A;B" gives two entries.
                                return new ProductInfo(applicationId,
                                    (string)productKey.GetValue("DisplayName"), (string)productKey.GetValue("Name"),
                                    (string)productKey.GetValue("Category"), Path.GetFileName((string)productKey.GetValue("InstallLocation")),
                                    FileVersionInfo.GetVersionInfo(ApplicationInfoInstallLocation).FileVersion,
                                    ((string)productKey.GetValue("Targets")).Split(new char[]{';'}));
                            }
                        }
                    }
                }
            }
            return null;
        }

        #region Export and use locally files

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder)
        {
        }

        #endregion

        #region Build Installer

        /// <summary>
        /// Writes nothing when a productInfo with another id is passed; otherwise writes one format
        /// 1000 record and stages the application under folder\CC. Both paths return 0.
        /// </summary>
        public int Build(string folder, string expressBin, string expressDb, string offlineFolder, ProductInfo productInfo,
            string signProgram, bool signPfxOnDisk, string signPfxFileName, string signPfxPassword, string[] signUsbCommandLine, string signDescription, string signUrl,
            TextSerializer writer)
        {
            var myProductInfo = ProductInfo();
            if (null == myProductInfo)
            {
                throw new NoMoreException(DisplayName + " is not installed on your system.");
            }

            if (String.IsNullOrEmpty(Utilities.ExpressVersion()))
            {
                throw new NoMoreException("Galtarix Express is not installed on your system.");
            }

            if (null != productInfo)
            {
                if (productInfo.Id != myProductInfo.Id)
                {
                    return 0;
                }
            }

            // Field order must match Deserialize, which skips the five fields after "CC" and then
            // reads the version and the targets.
            writer.Write(1000);
            writer.Write("CC");
            writer.Write(myProductInfo.Name);
            writer.Write(myProductInfo.Id);
            writer.Write(myProductInfo.StringId);
            writer.Write(myProductInfo.Category);
            writer.Write(myProductInfo.FileName);
            writer.Write(myProductInfo.Version);
            writer.Write(myProductInfo.Targets);

            var folderSource = Path.Combine(folder, "CC");
            Utilities.CreateDirectory(folderSource);
            // Copies the whole folder that contains the file named by InstallLocation, not only
            // that file.
            Utilities.CopyDirectory(Path.GetDirectoryName(ApplicationInfoInstallLocation), folderSource, null, true);

            // Only these two copied executables are signed by this step.
            foreach (var sourceDestination in new string[] { "cbCommander.exe", "Commander_MsgHandler.exe" })
            {
                Utilities.Sign(Path.Combine(folderSource, sourceDestination), signProgram, signPfxOnDisk, signPfxFileName, signPfxPassword, signUsbCommandLine, signDescription, signUrl, "program");
            }

            Utilities.DeleteFile(Path.Combine(folderSource, "uninstaller.exe"), false);

            // Closes the record; Deserialize keeps reading tokens until it sees this one.
            writer.Write("XX");

            return 0;
        }

        /// <summary>
        /// Reads the same subkey as ProductInfo, but throws NoMoreException instead of returning
        /// null when the key or subkey is missing.
        /// </summary>
        private string ApplicationInfoInstallLocation
        {
            get
            {
                using (var commandLocationKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\DorreNia"))
                {
                    if (null != commandLocationKey)
                    {
                        var applicationId = ApplicationId.ToString();
                        using (var productKey = commandLocationKey.OpenSubKey(applicationId))
                        {
                            if (null != productKey)
                            {
                                return (string)productKey.GetValue("InstallLocation");
                            }
                        }
                    }
                }
                throw new NoMoreException(DisplayName + " is not installed on your system.");
            }
        }

        #endregion
    }
}
