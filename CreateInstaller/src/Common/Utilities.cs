/*
 * Static helpers for building installers: resolving special folders and registry values of
 * installed products, reading product versions and matching them against target lists, guarded
 * file and directory operations, window placement, connector discovery, XML node access and
 * signing through an external program. Most registry reads go through RegistryValue, which turns
 * any failure into an empty string, and the version readers likewise return empty strings on
 * failure. Express connector discovery stages DLLs and a listing program in .\Temp under the
 * current directory, runs it, reads the *.CBCIConnectorInfo XML files found there and removes the
 * folder, caching the result in a static field. The delete and create helpers refuse paths of four
 * characters or fewer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CreateInstaller.Common.Exceptions;
using Microsoft.Win32;

namespace CreateInstaller.Common
{
    /// <summary>
    /// The only mutable static state is m_ExpressConnectorInfos, the cache behind
    /// ExpressConnectorInfos.
    /// </summary>
    internal class Utilities
    {
        /// <summary>
        /// Maps a SpecialName to a path; param is a module or subfolder name and is not used for
        /// ExpressConnectorsDirectory. ActivationFileName and MyDownloads create their directory as
        /// a side effect, and a value outside the switch throws ArgumentException.
        /// </summary>
        internal static string GetSpecialName(SpecialName folder, string param)
        {
            switch (folder)
            {
                case SpecialName.ExpressConnectorsDirectory:
                    // The application path comes from the product's key under HKLM; RegistryValue
                    // gives an empty string when the key or value is missing.
                    string path = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express",
                                                "ApplicationPath");
                    // The NoMoreException raised here is caught by LoadExpressConnectorInfos,
                    // which then returns no connectors.
                    if (string.IsNullOrEmpty(path))
                    {
                        throw new NoMoreException("Galtarix Express is not installed.");
                    }

                    return Path.Combine(path,
                                        "ExportConnectors");
                case SpecialName.ModuleDataDirectory:
                    // Example: with param "Foo" this gives the common application data folder plus
                    // DorreNia\Programs\Foo.
                    return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                     @"DorreNia\Programs"),
                                        param);
                // Example: 'Foo' gives the module data directory for Foo plus a Data subfolder;
                // nothing is created here.
                case SpecialName.ModuleDataDataDirectory:
                    return Path.Combine(GetSpecialName(SpecialName.ModuleDataDirectory,
                                                       param),
                                        "Data");
                case SpecialName.ActivationFileName:
                    string moduleDataDirectory = GetSpecialName(SpecialName.ModuleDataDirectory,
                                                                param);
                    // Creating the module data directory first means the returned file name can be
                    // written at once; with param 'Foo' the result ends in Foo\Foo.CBActivation.
                    CreateDirectory(moduleDataDirectory);
                    return Path.Combine(moduleDataDirectory,
                                        param + ".CBActivation");
                case SpecialName.MyDownloads:
                    string result;
                    // The return code is not inspected; success is judged only by whether a
                    // non-empty path came back in result.
                    SHGetKnownFolderPath(Rfid.Downloads,
                                         0,
                                         IntPtr.Zero,
                                         out result);
                    if (string.IsNullOrEmpty(result))
                    {
                        // On this fallback branch param is not appended, so every caller gets the
                        // same fixed folder.
                        result = @"C:\DorreNia\Downloads";
                    }
                    else if (!string.IsNullOrEmpty(param))
                    {
                        result = Path.Combine(result,
                                              param);
                    }
                    // Both branches reach this call, so the returned folder exists when the method
                    // returns.
                    CreateDirectory(result);
                    return result;
                default:
                    // Any SpecialName without a case, such as an integer cast to the enum, ends
                    // here.
                    throw new ArgumentException("GetSpecialName " + folder + ".");
            }
        }

        /// <summary>
        /// Calls the Windows shell API for known folders; the Guid is marshalled as a pointer to
        /// the folder ID and the path comes back as a Unicode string.
        /// </summary>
        [DllImport("shell32.dll",
                   EntryPoint = "SHGetKnownFolderPath",
                   CharSet = CharSet.Unicode)]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
                                                       uint dwFlags,
                                                       IntPtr hToken,
                                                       out string pszPath);

        /// <summary>
        /// Holds the known-folder ID passed for SpecialName.MyDownloads.
        /// </summary>
        private static class Rfid
        {
            public static readonly Guid Downloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");
        }

        /// <summary>
        /// Selects how CopyFile treats an existing destination: DontOverwrite opens it with
        /// FileMode.CreateNew, which fails if it exists; Overwrite replaces it; CopyIfNewer skips
        /// the copy when both files carry versions and the destination's is equal or higher.
        /// </summary>
        internal enum CopyMode
        {
            DontOverwrite,
            Overwrite,
            CopyIfNewer
        }

        /// <summary>
        /// Each value is one case of GetSpecialName; ModuleDataDataDirectory and ActivationFileName
        /// are derived from ModuleDataDirectory.
        /// </summary>
        internal enum SpecialName
        {
            ExpressConnectorsDirectory,
            ModuleDataDirectory,
            ModuleDataDataDirectory,
            ActivationFileName,
            MyDownloads
        }

        /// <summary>
        /// Result of ExpressType; CLIENTSERVER in the registry maps to Server, and Unknown covers a
        /// missing or unrecognised value.
        /// </summary>
        internal enum ExpressInstallationType
        {
            Unknown,
            StandAlone,
            Server,
            Client
        }

        /// <summary>
        /// Removes a fixed list of file names from directory. Absent files are skipped because
        /// DeleteFile is called with stop false, but a delete that throws or a file that lingers
        /// stops the loop and leaves the remaining names in place.
        /// </summary>
        internal static void DeleteVrsFiles(string directory)
        {
            string[] vrsFileNames = new[]
            {
                "Annot132.kpm",
                "ATSched.KPM",
                "Barcode.kpm",
                "Basekpl.dll",
                "BDRRM132.kpm",
                "BlkBdCln.kpm",
                "BlkBdrRm.kpm",
                "Bonni310.dll",
                "Btl310.dll",
                "Cache132.kpm",
                "CAOrient.kpm",
                "CATEval.kpm",
                "CATSrch.kpm",
                "CBinarize.kpm",
                "CBleach.kpm",
                "CBlkPage.kpm",
                "CBrdCrop.kpm",
                "ccolorcorr.kpm",
                "CColrDet.kpm",
                "CDumpImg.kpm",
                "CEdgeDet.kpm",
                "CHoleDet.kpm",
                "CHoleFil.kpm",
                "CKView.dll",
                "Clip1032.kpm",
                "CnvrtPip.kpm",
                "ColMap32.kpm",
                "ColorDet.kpm",
                "Convolution.kpl",
                "Dctornt.kpm",
                "Deskew.KPL",
                "Disk1032.kpm",
                "DSPEC132.KPM",
                "DynThrsh.kpm",
                "Extract.kpm",
                "FileScan.kpm",
                "FILTR132.KPM",
                "fldoc32.dll",
                "FORM1032.kpm",
                "FoxBase20_8.dll",
                "FoxForms20_8.dll",
                "FoxImg20_8.dll",
                "FoxImgProc20_8.dll",
                "FoxProj20_8.dll",
                "FoxRecSrch20_8.dll",
                "FoxStd20_8.flt",
                "FoxTiff20_8.dll",
                "FoxTiff20_8.flt",
                "FoxXDoc20_8.dll",
                "fxml247.dll",
                "Gamma132.kpm",
                "GeomAnly.kpm",
                "Histogrm.kpm",
                "ijl15.dll",
                "ijl20.dll",
                "Imgconv.dll",
                "Ipl310.dll",
                "ippcore-5.1.dll",
                "ippi-5.1.dll",
                "ippit7-5.1.dll",
                "ippiw7-5.1.dll",
                "ippj-5.1.dll",
                "ippjt7-5.1.dll",
                "ippjw7-5.1.dll",
                "ipps-5.1.dll",
                "ippst7-5.1.dll",
                "ippsw7-5.1.dll",
                "KAdminServices.dll",
                "KAdminView.dll",
                "Kas.dll",
                "kbmp32.flt",
                "kcals32.flt",
                "KCL310.dll",
                "KDB310.dll",
                "kdcx32.flt",
                "KDIB32.FLT",
                "kems32.flt",
                "Kfdlg310.dll",
                "Kfstg310.dll",
                "KfxCallProc.dll",
                "kfxClassAPI.dll",
                "kfxCompAPI.dll",
                "KfxConfigIO.dll",
                "KfxConfigIOCls.dll",
                "KfxIniCart.dll",
                "kfxlibpng.dll",
                "KfxRegCart.dll",
                "Kfxscsi.kpm",
                "kfxVRSAPI.dll",
                "KfxXMLCart.dll",
                "kfxzlib.dll",
                "kgif32.flt",
                "KJPEG32.FLT",
                "Klr.dll",
                "KMEM32.FLT",
                "kpcx32.flt",
                "KPM310.dll",
                "kpng32.flt",
                "Krq310.dll",
                "KSecMgr.dll",
                "ktiff32.flt",
                "libguide40.dll",
                "LINE1032.kpm",
                "Map.KPL",
                "Merge.kpm",
                "mpdoc32.flt",
                "MPPSchd.KPM",
                "MultiplanePipeline.dll",
                "PatchRec.kpm",
                "PipPatch.kpm",
                "PipSkDtc.kpm",
                "PtchCode.kpm",
                "ROT10032.kpm",
                "ScannerConfig.dll",
                "SCHED132.kpm",
                "SHADE132.kpm",
                "skew1032.kpm",
                "SkwCrrct.kpm",
                "SkwDetct.kpm",
                "STGFL310.dll",
                "SVRSDefaults.dat",
                "Swrscn32.kpm",
                "TRAP1032.kpm",
                "Verifier.kpm",
                "VRSCmd5.dll",
                "VRSInfo.dll",
                "VRSSDKRTUninstaller.exe",
                "VRSUtil.dll"
            };
            // Each name is combined with directory, so other files in it and the directory itself
            // are left alone.
            foreach (string source in vrsFileNames)
            {
                DeleteFile(Path.Combine(directory,
                                        source),
                           false);
            }
        }

        /// <summary>
        /// Opens Explorer on path or, if it does not exist, on its nearest existing ancestor; a
        /// null or empty path does nothing. Example: for C:\a\b\missing.txt with only C:\a present,
        /// the loop steps up twice and Explorer opens C:\a.
        /// </summary>
        internal static void Explore(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    // Path.GetDirectoryName returns null past a root, which ends the loop with
                    // nothing to open; if it throws on a malformed path, path keeps the last value
                    // reached and that value is opened.
                    while (path != null &&
                           !(File.Exists(path) || Directory.Exists(path)))
                    {
                        path = Path.GetDirectoryName(path);
                    }
                }
                catch (Exception)
                {
                }

                if (path != null)
                {
                    // For an existing file the /select switch makes Explorer open its folder with
                    // the file highlighted; a directory is passed on its own, quoted in both
                    // cases.
                    Process.Start("explorer.exe",
                                  string.Format("{0}\"{1}\"",
                                                File.Exists(path) ? "/select, " : "",
                                                path));
                }
            }
        }

        /// <summary>
        /// Reads a value from HKEY_LOCAL_MACHINE. OpenSubKey returns null for a missing key, so
        /// GetValue throws and the catch yields an empty string; a value that exists but is not a
        /// string gives null through the as cast.
        /// </summary>
        internal static string RegistryValue(string keyName,
                                             string valueName)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    return key.GetValue(valueName) as string;
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the installation type from InstallationType, falling back to InstallType when that
        /// is empty. Matching is exact and case-sensitive, so 'Standalone' gives Unknown.
        /// </summary>
        internal static ExpressInstallationType ExpressType
        {
            get
            {
                string installationType = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express",
                                                        "InstallationType");
                if (string.IsNullOrEmpty(installationType))
                {
                    installationType = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express",
                                                     "InstallType");
                }
                switch (installationType)
                {
                    case "STANDALONE":
                        return ExpressInstallationType.StandAlone;
                    case "CLIENTSERVER":
                        return ExpressInstallationType.Server;
                    case "CLIENT":
                        return ExpressInstallationType.Client;
                    default:
                        return ExpressInstallationType.Unknown;
                }
            }
        }

        /// <summary>
        /// Database location for the detected installation type; Client and Unknown give an empty
        /// string.
        /// </summary>
        internal static string ExpressDb
        {
            get
            {
                switch (ExpressType)
                {
                    case ExpressInstallationType.StandAlone:
                        // Example: with ExpressVer returning '6.1' the folder name ends in ' 6.1';
                        // if the version cannot be read, the name ends in a trailing space.
                        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                            @"Galtarix\Galtarix Express " + ExpressVer());
                    case ExpressInstallationType.Server:
                        // For Server, KXP_DatabaseLocation is read first and DatabasePath second;
                        // with neither set the result is an empty string.
                        string databasePath = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express",
                                                            "KXP_DatabaseLocation");
                        if (string.IsNullOrEmpty(databasePath))
                        {
                            databasePath = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express",
                                                         "DatabasePath");
                        }
                        return databasePath;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns true when any entry of targetsAndVersions is satisfied, or when the list is
        /// empty. Each entry is 'Name,Version' with a dotted version, compared part by part with
        /// expressVersion, captureVersion or totalAgilityVersion according to the name. The loop
        /// stops at the first satisfied entry, and an entry with an unknown name leaves result
        /// false.
        /// </summary>
        internal static bool AnyValidTarget(string[] targetsAndVersions,
                                            string[] expressVersion,
                                            string[] captureVersion,
                                            string[] totalAgilityVersion,
                                            bool expressProfile = false)
        {
            // An empty list counts as satisfied; otherwise result starts false and only a matching
            // entry sets it.
            bool result = targetsAndVersions.Length == 0;
            foreach (string target in targetsAndVersions)
            {
                // Appending a comma guarantees item[1] exists: 'Express,6.1' splits into Express,
                // 6.1 and an empty part, while 'Windows' splits into Windows and an empty part,
                // giving a version of one empty string.
                string[] item = (target + ",").Split(',');
                string targetName = item[0];
                string[] version = item[1].Split('.');
                switch (targetName)
                {
                    case "Galtarix Express":
                    case "Express":
                        string[] expressCopy = (string[]) expressVersion.Clone();
                        // Example: installed 6.1.0 against entry version 6.1 matches, because
                        // VersionsMatch stops once the entry's parts are used up.
                        result = VersionsMatch(expressCopy,
                                               version);
                        // An installed minor version of 1 is also accepted for an entry asking for
                        // minor 2: 6.1.0 fails against 6.2 directly, then the copy becomes 6.2.0
                        // and matches.
                        if (!result &&
                            1 < expressCopy.Length &&
                            "1" == expressCopy[1])
                        {
                            // This writes into a copy, so later entries and the caller still see
                            // the installed minor version.
                            expressCopy[1] = "2";
                            result = VersionsMatch(expressCopy,
                                                   version);
                        }
                        // With expressProfile set, a minor of 2 is also tried as 3; because the
                        // previous step may already have turned 1 into 2, installed 6.1 can then
                        // satisfy an entry for 6.3.
                        if (expressProfile &&
                            !result &&
                            1 < expressCopy.Length &&
                            "2" == expressCopy[1])
                        {
                            expressCopy[1] = "3";
                            result = VersionsMatch(expressCopy,
                                                   version);
                        }
                        break;
                    case "Galtarix Capture":
                    case "Capture":
                        // '*' accepts any major version of 10 or more; otherwise the installed
                        // parts must match the entry. A non-numeric major makes Convert.ToInt32
                        // throw out of this method.
                        result = ("*" == version[0] &&
                                  !string.IsNullOrEmpty(captureVersion[0]) &&
                                  10 <= Convert.ToInt32(captureVersion[0])) ||
                                 VersionsMatch(captureVersion,
                                               version);
                        break;
                    case "Galtarix Total Agility":
                        // Only '*' is accepted here, and only when some version was found; an
                        // explicit version never matches.
                        result = "*" == version[0] &&
                                 !string.IsNullOrEmpty(totalAgilityVersion[0]);
                        break;
                    case "Windows":
                    // A Windows entry or an entry with an empty name is always satisfied.
                    case "":
                        result = true;
                        break;
                }
                // Stopping here keeps a later non-matching entry from overwriting a true result.
                if (result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Compares dotted version parts as strings, so '01' and '1' differ. Returns true when the
        /// expected parts are a prefix of the product parts or equal to them: product 6.1.0 against
        /// 6.1 matches, product 6 against 6.1 does not. A null product gives false.
        /// </summary>
        internal static bool VersionsMatch(string[] productVersion,
                                           string[] expectedVersion)
        {
            if (null != productVersion)
            {
                for (int i = 0; i < productVersion.Length; i++)
                {
                    // The expected parts are used up while all compared parts agree, so the longer
                    // installed version is accepted.
                    if (i >= expectedVersion.Length)
                    {
                        return true;
                    }
                    if (productVersion[i] != expectedVersion[i])
                    {
                        return false;
                    }
                }
                // Reached only when every product part matched; equal lengths mean an exact match,
                // while a longer expected version means the product has too few parts.
                if (productVersion.Length == expectedVersion.Length)
                {
                    return true;
                }
            }
            return false;
        }

        internal static string ExpressVer()
        {
            try
            {
                string[] version = ExpressVersion().Split('.');
                return version[0] + "." + version[1];
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Takes the product version from the executable's version resource in the registered
        /// application path; a missing executable throws FileNotFoundException, which becomes an
        /// empty string.
        /// </summary>
        internal static string ExpressVersion()
        {
            try
            {
                string path = Path.Combine(RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express",
                                                         "ApplicationPath"),
                                           @"GaltarixExpress.exe");
                return FileVersionInfo.GetVersionInfo(path).ProductVersion;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same approach for the capture product: Bin\Release.exe under the registered
        /// InstallLocation, empty on any failure.
        /// </summary>
        internal static string CaptureVersion()
        {
            try
            {
                string path = Path.Combine(Path.Combine(RegistryValue(@"SOFTWARE\Galtarix Image Products\Ascent Capture",
                                                                      "InstallLocation"),
                                                        "Bin"),
                                           @"Release.exe");
                return FileVersionInfo.GetVersionInfo(path).ProductVersion;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Does not read a version: it returns the fixed string '11.0' as soon as any subkey's
        /// ExePath contains the marker text, and an empty string otherwise. A missing parent key
        /// makes key null, so GetSubKeyNames throws and the catch gives an empty string.
        /// </summary>
        internal static string TotalAgilityVersion()
        {
            const string keyName = @"SOFTWARE\Galtarix Image Products\Ascent Capture";
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    foreach (string subKeyName in key.GetSubKeyNames())
                    {
                        string path = RegistryValue(keyName + @"\" + subKeyName,
                                                    "ExePath");
                        if (!string.IsNullOrEmpty(path) &&
                            -1 != path.IndexOf(@"TotalAgility"))
                        {
                            return "11.0";
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes fileName and waits for it to disappear. With stop true a missing file throws
        /// FileNotFoundException; with stop false it is skipped without error.
        /// </summary>
        internal static void DeleteFile(string fileName,
                                        bool stop = true)
        {
            // Refuses root or near-root paths: 'C:\a' has four characters and is rejected.
            if (fileName.Length <= 4)
            {
                throw new Exception("Trying to delete a file with a very short path: " + fileName);
            }
            if (!File.Exists(fileName))
            {
                if (stop)
                {
                    throw new FileNotFoundException("Unable to delete, file not found: " + fileName);
                }
                return;
            }
            File.Delete(fileName);
            int loop = 0;
            // The file is polled every 200 ms after the delete call so callers can rely on it
            // being gone on return; after ten sleeps, about two seconds, the method throws.
            while (File.Exists(fileName))
            {
                if (loop >= 10)
                {
                    throw new Exception("File still exists after successful delete.");
                }
                Thread.Sleep(200);
                loop++;
            }
        }

        /// <summary>
        /// Recursively deletes directory if it exists. IO and access errors are swallowed, so the
        /// directory may still be partly or fully present afterwards; a missing directory is not an
        /// error.
        /// </summary>
        internal static void DeleteDirectory(string directory)
        {
            if (directory.Length <= 4)
            {
                throw new Exception("Trying to delete a directory with a very short path: " + directory);
            }
            if (Directory.Exists(directory))
            {
                try
                {
                    Directory.Delete(directory,
                                     true);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// Creates directory and any missing parents; an existing directory is left as it is.
        /// </summary>
        internal static void CreateDirectory(string directory)
        {
            // '.' is the current directory and is let through without the length check or a create
            // call; any other path of four characters or fewer, including an empty string, throws.
            if (@"." != directory)
            {
                if (directory.Length <= 4)
                {
                    throw new Exception("Trying to create a directory with a very short path: " + directory);
                }
                Directory.CreateDirectory(directory);
            }
        }

        /// <summary>
        /// Moves every file under sourceDirectory into the same relative place under
        /// destinationDirectory, recursing into subfolders. Each moved file is replaced in the
        /// source by an empty file of the same name, so the source tree keeps its shape; a missing
        /// source does nothing.
        /// </summary>
        internal static void MoveToCommonDirectory(string sourceDirectory,
                                                   string destinationDirectory)
        {
            DirectoryInfo sourceInfo = new DirectoryInfo(sourceDirectory);
            if (sourceInfo.Exists)
            {
                CreateDirectory(destinationDirectory);
                foreach (FileInfo fileInfo in sourceInfo.GetFiles())
                {
                    string toFileName = Path.Combine(destinationDirectory,
                                                     fileInfo.Name);
                    // Any existing destination file is deleted first, because FileInfo.MoveTo
                    // fails when the target exists.
                    DeleteFile(toFileName,
                               false);
                    fileInfo.MoveTo(toFileName);
                    File.WriteAllBytes(Path.Combine(sourceDirectory,
                                                    fileInfo.Name),
                                       new byte[0]);
                }
                foreach (DirectoryInfo directoryInfo in sourceInfo.GetDirectories())
                {
                    MoveToCommonDirectory(directoryInfo.FullName,
                                          Path.Combine(destinationDirectory,
                                                       directoryInfo.Name));
                }
            }
        }

        /// <summary>
        /// Copies the files of sourceDirectory into destinationDirectory, overwriting existing
        /// ones, and by default recurses into subfolders. excludeFileName is compared
        /// case-insensitively and only in the top folder; a missing source does nothing.
        /// </summary>
        internal static void CopyDirectory(string sourceDirectory,
                                           string destinationDirectory,
                                           string excludeFileName = null,
                                           bool includeSubDirectories = true)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(sourceDirectory);
            if (directoryInfo.Exists)
            {
                CreateDirectory(destinationDirectory);
                foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    if (excludeFileName == null ||
                        string.Compare(excludeFileName,
                                       fileInfo.Name,
                                       StringComparison.CurrentCultureIgnoreCase) != 0)
                    {
                        fileInfo.CopyTo(Path.Combine(destinationDirectory,
                                                     fileInfo.Name),
                                        true);
                    }
                }
                if (includeSubDirectories)
                {
                    foreach (DirectoryInfo directoryInfo2 in directoryInfo.GetDirectories())
                    {
                        // Subfolders are always copied in full: the exclusion is dropped and
                        // includeSubDirectories is passed as true.
                        CopyDirectory(directoryInfo2.FullName,
                                      Path.Combine(destinationDirectory,
                                                   directoryInfo2.Name),
                                      null,
                                      true);
                    }
                }
            }
        }

        /// <summary>
        /// Copies source to destination in 64 KB chunks, creating the destination folder. Returns
        /// true when all bytes were written or when CopyIfNewer skipped the copy, and false when
        /// source is missing and stop is false; with stop true a missing source throws
        /// FileNotFoundException.
        /// </summary>
        internal static bool CopyFile(string source,
                                      string destination,
                                      CopyMode copyMode = CopyMode.Overwrite,
                                      bool stop = true)
        {
            bool incomplete = true;

            if (!File.Exists(source))
            {
                if (stop)
                {
                    throw new FileNotFoundException("Unable to copy, file not found: " + source);
                }
            }
            else
            {
                // Check version numbers
                if (CopyMode.CopyIfNewer == copyMode)
                {
                    FileVersionInfo infoFrom = FileVersionInfo.GetVersionInfo(source);
                    // A source without a file version, or a missing destination, always gets
                    // copied.
                    if (!string.IsNullOrEmpty(infoFrom.FileVersion) &&
                        File.Exists(destination))
                    {
                        FileVersionInfo infoTo = FileVersionInfo.GetVersionInfo(destination);
                        if (!string.IsNullOrEmpty(infoTo.FileVersion) &&
                            new Version(infoFrom.FileMajorPart,
                                        infoFrom.FileMinorPart,
                                        infoFrom.FileBuildPart,
                                        infoFrom.FilePrivatePart) <=
                            new Version(infoTo.FileMajorPart,
                                        infoTo.FileMinorPart,
                                        infoTo.FileBuildPart,
                                        infoTo.FilePrivatePart))
                        {
                            return true;
                        }
                    }
                }

                // Do the copy
                using (FileStream fileReader = new FileStream(source,
                                                              FileMode.Open,
                                                              FileAccess.Read))
                {
                    // The destination folder is created before it is opened; CreateDirectory
                    // rejects a folder path of four characters or fewer.
                    CreateDirectory(Path.GetDirectoryName(destination));

                    if (File.Exists(destination))
                    {
                        // Setting IsReadOnly writes the attribute to the file at once, so a
                        // read-only destination can then be opened for writing; the object is not
                        // used further.
                        FileInfo info = new FileInfo(destination)
                        {
                            IsReadOnly =
                                false
                        };
                    }

                    // DontOverwrite uses CreateNew, which throws IOException when the destination
                    // exists; the other modes truncate it with Create.
                    using (FileStream fileWriter = new FileStream(destination,
                                                                  CopyMode.DontOverwrite == copyMode
                                                                      ? FileMode.CreateNew
                                                                      : FileMode.Create))
                    {
                        long bytesWritten = 0;
                        int bytesRead = 0;
                        byte[] buffer = new byte[1024 * 64];

                        while ((bytesRead = fileReader.Read(buffer,
                                                            0,
                                                            buffer.Length)) != 0)
                        {
                            fileWriter.Write(buffer,
                                             0,
                                             bytesRead);
                            bytesWritten += bytesRead;
                        }

                        // Completeness is judged by comparing the bytes written with the source
                        // length at the end of the copy.
                        if (fileReader.Length == bytesWritten)
                        {
                            incomplete = false;
                        }
                    }
                }
            }

            return !incomplete;
        }

        /// <summary>
        /// Restores a form's saved state, location and size, then keeps it inside the working area
        /// of the screen it is on, and applies the saved state last. A location of (-1000, -1000)
        /// or a size of (0, 0) leaves the current value in place.
        /// </summary>
        public static void SetWindowSettings(Form window,
                                             FormWindowState windowState,
                                             Point location,
                                             Size size)
        {
            // Make sure window is not dormant
            if (FormWindowState.Minimized == windowState)
            {
                windowState = FormWindowState.Normal;
            }

            // Restore window with old settings
            window.WindowState = FormWindowState.Normal;
            // Location and Size are set only after the form is Normal, so they apply to its
            // restored bounds.
            if (new Point(-1000,
                          -1000) != location)
            {
                window.Location = location;
            }
            if (new System.Drawing.Size(0,
                                        0) != size)
            {
                window.Size = size;
            }

            // Check against screen resolution
            Rectangle workingArea = Screen.FromControl(window).WorkingArea;
            // The first two checks move the form back from the right and bottom edges without
            // resizing. Example: working area 0 to 1920 wide, X 1800 and width 400 gives 2199
            // beyond 1920, so X becomes 1520.
            if (workingArea.Right < window.Location.X +
                window.Size.Width - 1)
            {
                window.Location = new Point(workingArea.Right -
                                            window.Size.Width,
                                            window.Location.Y);
            }
            if (workingArea.Bottom < window.Location.Y +
                window.Size.Height - 1)
            {
                window.Location = new Point(window.Location.X,
                                            workingArea.Bottom -
                                            window.Size.Height);
            }
            // The left and top checks come after, so a form wider or taller than the area ends up
            // at the left or top edge and the later checks shrink it. Example: width 2500 first
            // gets X -580, then X 0, then width 1920.
            if (workingArea.Left > window.Location.X)
            {
                window.Location = new Point(workingArea.Left,
                                            window.Location.Y);
            }
            if (workingArea.Top > window.Location.Y)
            {
                window.Location = new Point(window.Location.X,
                                            workingArea.Top);
            }
            if (workingArea.Right < window.Location.X +
                window.Size.Width)
            {
                window.Size = new Size(workingArea.Right -
                                       window.Location.X,
                                       window.Size.Height);
            }
            if (workingArea.Bottom < window.Location.Y +
                window.Size.Height)
            {
                window.Size = new Size(window.Size.Width,
                                       workingArea.Bottom -
                                       window.Location.Y);
            }

            // Set window state
            window.WindowState = windowState;
        }

        internal static string UserName
        {
            get
            {
                return Environment.UserName;
            }
        }

        internal static string ComputerName
        {
            get
            {
                // Uses the DNS host name of this machine.
                return Dns.GetHostName();
            }
        }

        /// <summary>
        /// Wraps the version of the assembly that declares type in a CbVersion.
        /// </summary>
        internal static CbVersion GetAssemblyVersion(Type type)
        {
            return new CbVersion(Assembly.GetAssembly(type)
                                         .GetName()
                                         .Version);
        }

        /// <summary>
        /// Cache for ExpressConnectorInfos; null means not yet loaded, and assigning null through
        /// the setter makes the next read load again.
        /// </summary>
        private static ConnectorInfo[] m_ExpressConnectorInfos = null;

        /// <summary>
        /// Unlike ExpressConnectorInfos this is not cached: each read scans the registry again.
        /// </summary>
        internal static ConnectorInfo[] GaltarixConnectorInfos
        {
            get
            {
                return LoadGaltarixConnectorInfos();
            }
        }

        /// <summary>
        /// Builds connector entries from HKLM subkeys of the vendor key, using each subkey name as
        /// the connector id; a missing vendor key gives an empty array.
        /// </summary>
        private static ConnectorInfo[] LoadGaltarixConnectorInfos()
        {
            List<ConnectorInfo> infos = new List<ConnectorInfo>();
            using (RegistryKey type = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DorreNia"))
            {
                if (type != null)
                {
                    foreach (string subKeyName in type.GetSubKeyNames())
                    {
                        using (RegistryKey key = type.OpenSubKey(subKeyName))
                        {
                            string category = key.GetValue("Category") as string;
                            // Only an exact match of the category string is taken; a missing or
                            // non-string Category gives null and the subkey is skipped.
                            if ("Galtarix,Export Connectors" == category)
                            {
                                string id = subKeyName;
                                string displayName = (string) key.GetValue("DisplayName");
                                string name = (string) key.GetValue("Name");
                                string directory = (string) key.GetValue("InstallLocation");
                                string targets = (string) key.GetValue("Targets");
                                // If one connector cannot be built, or its file is missing or
                                // has no version, only that connector is skipped.
                                try
                                {
                                    IDictionary<string, string[]> keys = new Dictionary<string, string[]>();
                                    // The single CB.Id entry holds seven values in this order:
                                    // '0', id, display name, name, the file version of the file at
                                    // InstallLocation, category and targets.
                                    keys.Add("CB.Id",
                                             new string[]
                                             {
                                                 "0",
                                                 id,
                                                 displayName,
                                                 name,
                                                 FileVersionInfo.GetVersionInfo(directory).FileVersion
                                                                .ToString(),
                                                 category,
                                                 targets
                                             });
                                    infos.Add(new ConnectorInfo(displayName,
                                                                id,
                                                                name,
                                                                keys,
                                                                directory));
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
            return infos.ToArray();
        }

        /// <summary>
        /// Loads the connector list on first read and keeps it; the setter replaces or clears the
        /// cached array.
        /// </summary>
        internal static ConnectorInfo[] ExpressConnectorInfos
        {
            get
            {
                return m_ExpressConnectorInfos ?? (m_ExpressConnectorInfos = LoadExpressConnectorInfos());
            }
            set
            {
                m_ExpressConnectorInfos = value;
            }
        }

        /// <summary>
        /// The connectors directory's DLLs go to .\Temp\ExportConnectors and the DLLs of its parent
        /// folder to .\Temp before the listing program runs with .\Temp as its working directory.
        /// </summary>
        private static ConnectorInfo[] LoadExpressConnectorInfos()
        {
            // Setup
            // - directories
            Directory.GetCurrentDirectory();
            // Clearing .\Temp first keeps files from an earlier run out of this listing.
            DeleteDirectory(@".\Temp");
            // - connectors directory
            string connectors;
            try
            {
                // Only failures in locating the connectors directory or copying its DLLs return an
                // empty array; errors after this block propagate to the caller.
                connectors = GetSpecialName(SpecialName.ExpressConnectorsDirectory,
                                            @"");
                CopyDlls(connectors,
                         @".\Temp\ExportConnectors");
            }
            catch (Exception)
            {
                return new ConnectorInfo[0];
            }
            // '..' resolves to the parent of the connectors directory, which is the application
            // path read from the registry.
            CopyDlls(Path.Combine(connectors,
                                  ".."),
                     @".\Temp");

            // Get Connectors for VRS 3.1 and 3.3
            foreach (string vrs in new[]
            {
                "3.1",
                "3.3"
            })
            {
                // Collect connector info
                // - copy CB_ProductInfo.dll so that the connectors will find it locally
                CopyFile(@".\CB_ProductInfo.dll",
                         Path.Combine(@".\Temp",
                                      "CB_ProductInfo.dll"),
                         CopyMode.Overwrite);
                // - copy executables to creation application
                CopyDirectory(@".\" + vrs,
                              @".\Temp");
                // - produce connector info in the Temp directory
                string fileName = "CB_ListExpCo.exe";
                // Each pass copies its version folder over .\Temp, so files of the same name from
                // the earlier pass are replaced before the program runs again.
                Process process = new Process
                {
                    StartInfo =
                    {
                        FileName = fileName,
                        WorkingDirectory = @".\Temp"
                    }
                };
                process.Start();
                // Waiting for exit ensures the program has finished before the next pass
                // overwrites its files and before the output is read.
                process.WaitForExit();
            }
            // - read info about Connectors from the connectorInfo's
            List<ConnectorInfo> infos = new List<ConnectorInfo>();
            // The output of both passes is read together from .\Temp after the loop.
            infos.AddRange(LoadConnectorInfos(@".\Temp"));

            // Cleanup
            DeleteDirectory(@".\Temp");

            // Return list of Connectors
            return infos.ToArray();
        }

        /// <summary>
        /// Reads each *.CBCIConnectorInfo XML file directly in the folder. The expected shape is a
        /// root element containing ConnectorInfo with a Version of 1 and a Members element holding
        /// Name, Id, StringId and any number of Key elements, each with a Name and zero or more
        /// Value children.
        /// </summary>
        private static ConnectorInfo[] LoadConnectorInfos(string tempConnectorsFolder)
        {
            List<ConnectorInfo> infos = new List<ConnectorInfo>();
            try
            {
                string[] ids = Directory.GetFiles(tempConnectorsFolder,
                                                  "*.CBCIConnectorInfo",
                                                  SearchOption.TopDirectoryOnly);
                foreach (string id in ids)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(id);
                    XmlNode xnInfo = doc.DocumentElement.SelectSingleNode("ConnectorInfo");
                    int version = Convert.ToInt32(xnInfo.SelectSingleNode("Version")
                                                        .InnerText);
                    XmlNode xnMembers = xnInfo.SelectSingleNode("Members");
                    // Any exception, including a version other than 1, a missing element or a
                    // repeated key name, ends the scan; connectors already read are still
                    // returned.
                    if (version == 1)
                    {
                        string displayName = xnMembers.SelectSingleNode("Name")
                                                      .InnerText;
                        string storageId = xnMembers.SelectSingleNode("Id")
                                                    .InnerText;
                        string storageName = xnMembers.SelectSingleNode("StringId")
                                                      .InnerText;
                        IDictionary<string, string[]> keys = new Dictionary<string, string[]>();
                        foreach (XmlNode node in xnMembers.SelectNodes("Key"))
                        {
                            string key = node.SelectSingleNode("Name")
                                             .InnerText;
                            XmlNodeList nodeList = node.SelectNodes("Value");
                            string[] values = new string[nodeList.Count];
                            for (int i = 0;
                                 i < nodeList.Count;
                                 i++)
                            {
                                values[i] = nodeList[i].InnerText;
                            }
                            keys.Add(key,
                                     values);
                        }
                        // The DLL name is the info file name minus its last two characters:
                        // 'SampleAB.CBCIConnectorInfo' gives 'SampleAB', then 'Sample.dll'.
                        string nm = Path.GetFileNameWithoutExtension(id);
                        nm = nm.Substring(0,
                                          nm.Length - 2) + ".dll";

                        infos.Add(new ConnectorInfo(displayName,
                                                    storageId,
                                                    storageName,
                                                    keys,
                                                    nm));
                        continue;
                    }
                    throw new Exception("Invalid ConnectorInfo " + Path.GetFileNameWithoutExtension(id));
                }
            }
            catch (Exception)
            {
            }

            // Return list of Connectors
            return infos.ToArray();
        }

        /// <summary>
        /// Copies only top-level *.dll files, overwriting existing ones; a missing source directory
        /// makes Directory.GetFiles throw.
        /// </summary>
        private static void CopyDlls(string sourceDirectory,
                                     string destinationDirectory)
        {
            CreateDirectory(destinationDirectory);
            foreach (string fileName in Directory.GetFiles(sourceDirectory,
                                                           "*.dll",
                                                           SearchOption.TopDirectoryOnly))
            {
                string destinationName = Path.Combine(destinationDirectory,
                                                      Path.GetFileName(fileName));
                CopyFile(fileName,
                         destinationName,
                         CopyMode.Overwrite);
            }
        }

        /// <summary>
        /// Loads the whole file on each call and evaluates nodePath as XPath from the document; a
        /// missing node gives defaultValue, while a missing or malformed file throws.
        /// </summary>
        internal static string XmlGetNodeValue(string fileName,
                                               string nodePath,
                                               string defaultValue)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNode node = doc.SelectSingleNode(nodePath);
            if (null != node)
            {
                return node.InnerText;
            }
            return defaultValue;
        }

        /// <summary>
        /// Writes value as the node's text and saves the file only when nodePath finds a node;
        /// otherwise the file is left untouched.
        /// </summary>
        internal static void XmlSetNodeValue(string fileName,
                                             string nodePath,
                                             string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNode node = doc.SelectSingleNode(nodePath);
            if (null != node)
            {
                node.InnerText = value;
                doc.Save(fileName);
            }
        }

        /// <summary>
        /// Signs fileName with an external signing program when signProgram is set; an empty
        /// signProgram does nothing. The program signs a copy in the temp folder, and the original
        /// is overwritten only after an exit code of 0, so a failed attempt leaves it unchanged.
        /// </summary>
        internal static void Sign(string fileName,
                                  string signProgram,
                                  bool signPfxOnDisk,
                                  string signPfxFileName,
                                  string signPfxPassword,
                                  string[] signUsbCommandLine,
                                  string signDescription,
                                  string signUrl,
                                  string exeLabel = "program")
        {
            if (!string.IsNullOrEmpty(signProgram))
            {
                // One GUID-named temp file serves every attempt; each retry copies the original
                // over it again.
                string tempFileName = Path.Combine(Path.GetTempPath(),
                                                   Guid.NewGuid()
                                                       .ToString() + ".dat");
                for (int loop = 0;
                     true;
                     )
                {
                    // Make and sign temporary file
                    CopyFile(fileName,
                             tempFileName);
                    List<string> signArguments = new List<string>();
                    // With signPfxOnDisk the certificate comes from the PFX file and password;
                    // otherwise the caller's signUsbCommandLine arguments are inserted right after
                    // 'sign'. Both forms use SHA-256 digests and an RFC 3161 timestamp server,
                    // with the quoted temp file last.
                    if (signPfxOnDisk)
                    {
                        signArguments.AddRange(new[]
                        {
                            "sign",
                            "/d \"" + signDescription + "\"",
                            "/du " + signUrl,
                            "/f \"" + signPfxFileName + "\"",
                            "/fd sha256",
                            "/p " + signPfxPassword,
                            "/td sha256",
                            "/tr \"http://rfc3161timestamp.globalsign.com/advanced\"",
                            "\"" + tempFileName + "\""
                        });
                    }
                    else
                    {
                        signArguments.AddRange(new[]
                        {
                            "sign"
                        });
                        signArguments.AddRange(signUsbCommandLine);
                        signArguments.AddRange(new[]
                        {
                            "/d \"" + signDescription + "\"",
                            "/du " + signUrl,
                            "/fd sha256",
                            "/td sha256",
                            "/tr \"http://rfc3161timestamp.globalsign.com/advanced\"",
                            "\"" + tempFileName + "\""
                        });
                    }
                    Process process = new Process
                    {
                        StartInfo =
                        {
                            FileName = signProgram,
                            Arguments = string.Join(" ",
                                                    signArguments),
                            WindowStyle = ProcessWindowStyle.Hidden
                        }
                    };
                    process.Start();
                    process.WaitForExit();
                    // On success the signed copy is copied back over the original and the temp
                    // file is removed.
                    if (0 == process.ExitCode)
                    {
                        CopyFile(tempFileName,
                                 fileName);
                        DeleteFile(tempFileName);
                        break;
                    }
                    // The counter rises only after a failed run, so at most five runs are made
                    // with a one-second pause between them; the exception reports the last exit
                    // code.
                    if (5 <= ++loop)
                    {
                        throw new Exception(string.Format("Unable to sign {0}. Error #{1}.",
                                                          exeLabel,
                                                          process.ExitCode));
                    }
                    Thread.Sleep(1000);
                }
            }
        }
    }
}
