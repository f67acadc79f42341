/*
 * Static helpers for a Windows build tool: finding folders and installed product versions through
 * the registry and file version data, guarded file and directory operations, XML node access, code
 * signing through an external program, and discovery of export connectors. Registry reads go
 * through RegistryValue, which turns exceptions into an empty string (a missing value gives null),
 * so callers test with string.IsNullOrEmpty rather than catching. Connectors are found in two
 * ways: one reads application subkeys from the registry directly, the other stages the installed
 * connectors and their DLLs in a .\Temp folder, runs a helper program there, parses the XML it
 * writes, and deletes the folder. The delete and create helpers refuse paths of four characters or
 * fewer, and AnyValidTarget with VersionsMatch decides whether a connector's declared targets fit
 * the installed versions.
 */
using CI_Build.Common.Exceptions;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;


namespace CI_Build.Common {
    public class Utilities {

        /// <summary>
        /// P/Invoke into shell32 that returns a known folder's path through pszPath; the integer
        /// result is the call's status code.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int SHGetKnownFolderPath(
            [MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out string pszPath);

        /// <summary>
        /// Known-folder ids passed to SHGetKnownFolderPath; only Downloads is defined, and only the
        /// MyDownloads case uses it.
        /// </summary>
        private static class Rfid {
            public static readonly Guid Downloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");
        }

        /// <summary>
        /// Folders GetSpecialName can resolve; param is ignored for ExpressConnectorsDirectory and
        /// used as a subfolder name by the other cases (for MyDownloads only when the known folder
        /// was found).
        /// </summary>
        public enum SpecialName { ExpressConnectorsDirectory, ModuleDataDirectory, ModuleDataDataDirectory, MyDownloads, ApplicationData }
        /// <summary>
        /// Resolves a folder path without creating it, except for MyDownloads, which creates its
        /// result; an enum value not handled below throws ArgumentException.
        /// </summary>
        public static string GetSpecialName(SpecialName folder, string param) {
            switch (folder) {
            case SpecialName.ExpressConnectorsDirectory:
                // ApplicationPath is read under HKEY_LOCAL_MACHINE; RegistryValue yields empty or
                // null when it is absent, and both lead to NoMoreException.
                var v = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express", "ApplicationPath");
                if (string.IsNullOrEmpty(v))
                    throw new NoMoreException("Galtarix Express is not installed.");

                return Path.Combine(v, "ExportConnectors");
            case SpecialName.ModuleDataDirectory:
                // For example, with param "Mod" this gives the common application data folder plus
                // DorreNia\Programs\Mod.
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"DorreNia\Programs"), param);
            // Builds on the ModuleDataDirectory case, so with param "Mod" the result is that
            // folder followed by Mod\Data.
            case SpecialName.ModuleDataDataDirectory:
                return Path.Combine(GetSpecialName(SpecialName.ModuleDataDirectory, param), "Data");
            case SpecialName.MyDownloads:
                // The returned status is ignored; an empty or null path is taken as failure and
                // the fixed fallback below is used instead.
                SHGetKnownFolderPath(Rfid.Downloads, 0, IntPtr.Zero, out string folderPath);
                if (string.IsNullOrEmpty(folderPath)) {
                    // The fallback is used as it stands: param is not appended, so every caller
                    // gets the same folder in this case.
                    folderPath = @"C:\DorreNia\Downloads";
                } else if (!string.IsNullOrEmpty(param)) {
                    folderPath = Path.Combine(folderPath, param);
                }
                // The folder is created whichever branch produced it; CreateDirectory throws for a
                // path of four characters or fewer.
                CreateDirectory(folderPath);
                return folderPath;
            case SpecialName.ApplicationData:
                // The user's application data folder plus param.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), param);
            default:
                throw new ArgumentException("GetSpecialName " + folder.ToString() + ".");
            }
        }
        /// <summary>
        /// How CopyFile treats an existing destination: DontOverwrite fails on it, Overwrite
        /// replaces it, and CopyIfNewer skips the copy only when both files carry file versions and
        /// the source's is not higher.
        /// </summary>
        public enum CopyMode { DontOverwrite, Overwrite, CopyIfNewer }

        /// <summary>
        /// Deletes a fixed list of file names from directory; DeleteFile runs with stop false, so
        /// absent names are skipped, while a file that cannot be removed throws and leaves the
        /// remaining names in place.
        /// </summary>
        public static void DeleteVrsFiles(string directory) {
            foreach (var file in new[] { "Annot132.kpm", "ATSched.KPM", "Barcode.kpm", "Basekpl.dll", "BDRRM132.kpm", "BlkBdCln.kpm", "BlkBdrRm.kpm", "Bonni310.dll", "Btl310.dll", "Cache132.kpm", "CAOrient.kpm", "CATEval.kpm", "CATSrch.kpm", "CBinarize.kpm", "CBleach.kpm", "CBlkPage.kpm", "CBrdCrop.kpm", "ccolorcorr.kpm", "CColrDet.kpm", "CDumpImg.kpm", "CEdgeDet.kpm", "CHoleDet.kpm", "CHoleFil.kpm", "CKView.dll", "Clip1032.kpm", "CnvrtPip.kpm", "ColMap32.kpm", "ColorDet.kpm", "Convolution.kpl", "Dctornt.kpm", "Deskew.KPL", "Disk1032.kpm", "DSPEC132.KPM", "DynThrsh.kpm", "Extract.kpm", "FileScan.kpm", "FILTR132.KPM", "fldoc32.dll", "FORM1032.kpm", "FoxBase20_8.dll", "FoxForms20_8.dll", "FoxImg20_8.dll", "FoxImgProc20_8.dll", "FoxProj20_8.dll", "FoxRecSrch20_8.dll", "FoxStd20_8.flt", "FoxTiff20_8.dll", "FoxTiff20_8.flt", "FoxXDoc20_8.dll", "fxml247.dll", "Gamma132.kpm", "GeomAnly.kpm", "Histogrm.kpm", "ijl15.dll", "ijl20.dll", "Imgconv.dll", "Ipl310.dll", "ippcore-5.1.dll", "ippi-5.1.dll", "ippit7-5.1.dll", "ippiw7-5.1.dll", "ippj-5.1.dll", "ippjt7-5.1.dll", "ippjw7-5.1.dll", "ipps-5.1.dll", "ippst7-5.1.dll", "ippsw7-5.1.dll", "KAdminServices.dll", "KAdminView.dll", "Kas.dll", "kbmp32.flt", "kcals32.flt", "KCL310.dll", "KDB310.dll", "kdcx32.flt", "KDIB32.FLT", "kems32.flt", "Kfdlg310.dll", "Kfstg310.dll", "KfxCallProc.dll", "kfxClassAPI.dll", "kfxCompAPI.dll", "KfxConfigIO.dll", "KfxConfigIOCls.dll", "KfxIniCart.dll", "kfxlibpng.dll", "KfxRegCart.dll", "Kfxscsi.kpm", "kfxVRSAPI.dll", "KfxXMLCart.dll", "kfxzlib.dll", "kgif32.flt", "KJPEG32.FLT", "Klr.dll", "KMEM32.FLT", "kpcx32.flt", "KPM310.dll", "kpng32.flt", "Krq310.dll", "KSecMgr.dll", "ktiff32.flt", "libguide40.dll", "LINE1032.kpm", "Map.KPL", "Merge.kpm", "mpdoc32.flt", "MPPSchd.KPM", "MultiplanePipeline.dll", "PatchRec.kpm", "PipPatch.kpm", "PipSkDtc.kpm", "PtchCode.kpm", "ROT10032.kpm", "ScannerConfig.dll", "SCHED132.kpm", "SHADE132.kpm", "skew1032.kpm", "SkwCrrct.kpm", "SkwDetct.kpm", "STGFL310.dll", "SVRSDefaults.dat", "Swrscn32.kpm", "TRAP1032.kpm", "Verifier.kpm", "VRSCmd5.dll", "VRSInfo.dll", "VRSSDKRTUninstaller.exe", "VRSUtil.dll" })
                DeleteFile(Path.Combine(directory, file), false);
        }
        /// <summary>
        /// Opens Explorer on path or on its nearest existing ancestor, selecting the item when it
        /// is a file; null or empty input does nothing.
        /// </summary>
        public static void Explore(string path) {
            if (!string.IsNullOrEmpty(path)) {
                try {
                    // Walks up one parent at a time; Path.GetDirectoryName returns null above a
                    // root, which ends the loop with nothing to open. An exception from an invalid
                    // path is swallowed and the walk stops where it was.
                    while (path != null && !File.Exists(path) && !Directory.Exists(path))
                        path = Path.GetDirectoryName(path);
                } catch (Exception) {
                }
                if (path != null)
                    Process.Start("explorer.exe", $@"{(File.Exists(path) ? "/select, " : "")}""{path}""");
            }
        }
        /// <summary>
        /// Reads a value from HKEY_LOCAL_MACHINE. A missing key leaves key null, and the exception
        /// from GetValue is caught, giving an empty string; a missing or non-string value gives
        /// null through the as cast.
        /// </summary>
        public static string RegistryValue(string keyName, string valueName) {
            try {
                using (var key = Registry.LocalMachine.OpenSubKey(keyName))
                    return key.GetValue(valueName) as string;
            } catch (Exception) {
            }
            return string.Empty;
        }

        public enum ExpressInstallationType { Unknown, StandAlone, Server, Client }
        /// <summary>
        /// Tries the InstallationType value first and InstallType second. The match is exact and
        /// case-sensitive: "CLIENTSERVER" maps to Server, and any other text, including lowercase
        /// forms or an empty value, gives Unknown.
        /// </summary>
        public static ExpressInstallationType ExpressType {
            get {
                var type = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express", "InstallationType");
                if (string.IsNullOrEmpty(type))
                    type = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express", "InstallType");
                switch (type) {
                case "STANDALONE": return ExpressInstallationType.StandAlone;
                case "CLIENTSERVER": return ExpressInstallationType.Server;
                case "CLIENT": return ExpressInstallationType.Client;
                }
                return ExpressInstallationType.Unknown;
            }
        }
        /// <summary>
        /// Database location by installation type: a folder under common application data for
        /// StandAlone, a registry path for Server, and an empty string for Client or Unknown.
        /// </summary>
        public static string ExpressDb {
            get {
                switch (ExpressType) {
                case ExpressInstallationType.StandAlone:
                    // If ExpressVer fails this yields "Galtarix Express " with no version appended.
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Galtarix\Galtarix Express " + ExpressVer());
                case ExpressInstallationType.Server: {
                        // KXP_DatabaseLocation takes precedence and DatabasePath is the fallback;
                        // with both absent the result is null or empty.
                        var path = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express", "KXP_DatabaseLocation");
                        if (string.IsNullOrEmpty(path))
                            path = RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express", "DatabasePath");
                        return path;
                    }
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// True when targetsAndVersions is empty or when any entry, a "Product,major.minor" string,
        /// fits the installed versions; entries are checked in order and the loop stops at the
        /// first match. The version arrays are installed versions already split on dots. A product
        /// name not handled by the switch leaves valid false, so that entry never matches.
        /// </summary>
        public static bool AnyValidTarget(string[] targetsAndVersions, string[] expressVersion, string[] captureVersion, string[] totalAgilityVersion, bool expressProfile = false) {
            var valid = targetsAndVersions.Length == 0;
            foreach (var targetAndVersion in targetsAndVersions) {
                // Appending a comma guarantees index 1 exists: "Windows" becomes ["Windows", ""],
                // and "Express,10.2" becomes ["Express", "10.2", ""]. A missing version therefore
                // splits to [""], one empty part.
                var splitTargetAndVersion = (targetAndVersion + ",").Split(',');
                var product = splitTargetAndVersion[0];
                var splitProductVersion = splitTargetAndVersion[1].Split('.');
                switch (product) {
                case "Express":
                case "Galtarix Express":
                    // Trace: installed ["10","1","0"] against target "10.2" splits to ["10","2"]
                    // and fails at the second part.
                    var adjustedVersion = (string[])expressVersion.Clone();
                    valid = VersionsMatch(adjustedVersion, splitProductVersion);

                    // 10.2 page nesting is not totally compatible with Pages.Add, so workaround by telling connectors this is really 10.1 pages
                    if (!valid) {
                        // This changes a per-entry copy of expressVersion, so 10.1 can end up as
                        // 10.2 and then 10.3 for this entry only.
                        if ((1 < adjustedVersion.Length) && ("1" == adjustedVersion[1])) {
                            // With the minor part rewritten to 2, ["10","2","0"] matches
                            // ["10","2"], because VersionsMatch accepts a target that is a prefix
                            // of the installed version.
                            adjustedVersion[1] = "2";
                            valid = VersionsMatch(adjustedVersion, splitProductVersion);
                        }
                    }
                    // Only with expressProfile set is a minor version of 2, original or rewritten
                    // from 1, also tried as 3, so in that mode a 10.1 installation can satisfy a
                    // 10.3 target.
                    if (expressProfile && !valid) {
                        if ((1 < adjustedVersion.Length) && ("2" == adjustedVersion[1])) {
                            adjustedVersion[1] = "3";
                            valid = VersionsMatch(adjustedVersion, splitProductVersion);
                        }
                    }
                    break;
                case "Capture":
                case "Galtarix Capture":
                    // && binds tighter than ||, so this reads (wildcard and a non-empty installed
                    // major of 10 or more) or a prefix match. For example target "*" with
                    // captureVersion ["11","0"] is valid; Convert.ToInt32 needs that first part to
                    // be numeric.
                    valid = ("*" == splitProductVersion[0]) && !string.IsNullOrEmpty(captureVersion[0]) && (10 <= Convert.ToInt32(captureVersion[0])) ||
                                  VersionsMatch(captureVersion, splitProductVersion);
                    break;
                case "Galtarix Total Agility":
                    // Only the wildcard "*" with a non-empty installed version is accepted here; a
                    // concrete version in the target never matches.
                    valid = ("*" == splitProductVersion[0]) && !string.IsNullOrEmpty(totalAgilityVersion[0]);
                    break;
                // An empty product name and Windows match whatever is installed.
                case "":
                case "Windows":
                    valid = true;
                    break;
                }
                if (valid)
                    break;
            }
            return valid;
        }

        /// <summary>
        /// True when every part of expectedVersion equals the part at the same position in
        /// productVersion, that is, expected is a prefix of or equal to the installed version.
        /// Examples: ["10","1","0"] against ["10","1"] is true; ["10"] against ["10","1"] is false
        /// because the loop ends with unequal lengths; a null productVersion is false. Parts
        /// compare as strings, so "01" differs from "1".
        /// </summary>
        public static bool VersionsMatch(string[] productVersion, string[] expectedVersion) {
            if (null != productVersion) {
                for (int i = 0; i < productVersion.Length; i++) {
                    if (i >= expectedVersion.Length)
                        return true;
                    if (productVersion[i] != expectedVersion[i])
                        return false;
                }
                if (productVersion.Length == expectedVersion.Length)
                    return true;
            }
            return false;
        }
        public static string ExpressVer() {
            try {
                var version = ExpressVersion().Split('.');
                return version[0] + "." + version[1];
            } catch (Exception) {
                return string.Empty;
            }
        }
        /// <summary>
        /// Product version of the executable found under the registry ApplicationPath; a missing
        /// value or file throws inside the try and gives an empty string.
        /// </summary>
        public static string ExpressVersion() {
            try {
                return FileVersionInfo.GetVersionInfo(Path.Combine(RegistryValue(@"SOFTWARE\Galtarix\Galtarix Express", "ApplicationPath"), "GaltarixExpress.exe")).ProductVersion;
            } catch (Exception) {
            }
            return string.Empty;
        }

        /// <summary>
        /// Same approach as ExpressVersion, reading Release.exe from the Bin folder under the
        /// registry InstallLocation; failures give an empty string.
        /// </summary>
        public static string CaptureVersion() {
            try {
                return FileVersionInfo.GetVersionInfo(Path.Combine(Path.Combine(RegistryValue(@"SOFTWARE\Galtarix Image Products\Ascent Capture", "InstallLocation"), "Bin"), "Release.exe")).ProductVersion;
            } catch (Exception) {
            }
            return string.Empty;
        }
        /// <summary>
        /// Scans each subkey for an ExePath containing the marker text and reports the fixed
        /// version "11.0" at the first hit; no installed version is read. A missing key throws on
        /// the null reference and is caught, giving an empty string, as does finding no match.
        /// </summary>
        public static string TotalAgilityVersion() {
            try {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galtarix Image Products\Ascent Capture")) {
                    foreach (var s in key.GetSubKeyNames()) {
                        var name = RegistryValue(@"SOFTWARE\Galtarix Image Products\Ascent Capture\" + s, "ExePath");
                        if (!string.IsNullOrEmpty(name) && (-1 != name.IndexOf("TotalAgility")))
                            return "11.0";
                    }
                }
            } catch (Exception) {
            }
            return string.Empty;
        }
        /// <summary>
        /// Refuses paths of four characters or fewer (e.g. "C:\a"); a missing file throws only when
        /// stop is true. After File.Delete it polls, since a deleted file can still be reported
        /// present briefly: 200 ms sleeps up to ten times, so a file still there after about two
        /// seconds raises an exception.
        /// </summary>
        public static void DeleteFile(string fileName, bool stop = false) {
            if (4 >= fileName.Length)
                throw new Exception("Trying to delete a file with a very short path: " + fileName);
            if (!File.Exists(fileName)) {
                if (stop)
                    throw new FileNotFoundException("Unable to delete, file not found: " + fileName);
            } else {
                File.Delete(fileName);
                var wait = 0;
                while (File.Exists(fileName)) {
                    if (10 <= wait)
                        throw new Exception("File still exists after successful delete.");
                    Thread.Sleep(200);
                    wait++;
                }
            }
        }

        /// <summary>
        /// Deletes the tree recursively. IOException and UnauthorizedAccessException are swallowed,
        /// so the caller gets no sign that part of the tree may remain; other exceptions propagate,
        /// and a missing directory is not an error.
        /// </summary>
        public static void DeleteDirectory(string directory) {
            if (4 >= directory.Length)
                throw new Exception("Trying to delete a directory with a very short path: " + directory);
            if (Directory.Exists(directory)) {
                try {
                    Directory.Delete(directory, true);
                } catch (IOException) {
                    // Sometimes the file delete is committed, but the view of the directory is erroneously showing it.
                } catch (UnauthorizedAccessException) {
                }
            }
        }

        /// <summary>
        /// Creates the directory with any missing parents. "." is passed over because it is the
        /// current directory and would otherwise trip the length check; any other path of four
        /// characters or fewer, including an empty string, throws.
        /// </summary>
        public static void CreateDirectory(string directory) {
            if ("." != directory) {
                if (4 >= directory.Length)
                    throw new Exception("Trying to create a directory with a very short path: " + directory);
                Directory.CreateDirectory(directory);
            }
        }

        public static void MoveToCommonDirectory(string sourceDirectory, string destinationDirectory) {
            // This moves the files in a directory to a common directory, but there is no way to undo it, so it leaves a 0 length file where it used to be.

            var directory = new DirectoryInfo(sourceDirectory);
            // A missing source directory does nothing.
            if (directory.Exists) {
                CreateDirectory(destinationDirectory);
                // The destination file is deleted first because FileInfo.MoveTo fails when the
                // target exists. After the move the FileInfo points at the new location, so the
                // placeholder path is rebuilt from sourceDirectory and the file name.
                foreach (FileInfo file in directory.GetFiles()) {
                    var destinationFileName = Path.Combine(destinationDirectory, file.Name);
                    DeleteFile(destinationFileName, false);
                    file.MoveTo(destinationFileName);
                    File.WriteAllBytes(Path.Combine(sourceDirectory, file.Name), Array.Empty<byte>());
                }
                // Subdirectories are handled after the files, each into a same-named subfolder of
                // the destination; the placeholders just written are files, so GetDirectories does
                // not return them.
                foreach (DirectoryInfo subDirectory in directory.GetDirectories()) {
                    MoveToCommonDirectory(subDirectory.FullName, Path.Combine(destinationDirectory, subDirectory.Name));
                }
            }
        }

        /// <summary>
        /// Copies top-level files with overwrite and, by default, recurses. excludeFileName is
        /// compared ignoring case but is not passed to the recursive calls, so a file of that name
        /// in a subfolder is still copied, and recursion always descends into deeper subfolders.
        /// </summary>
        public static void CopyDirectory(string sourceDirectory, string destinationDirectory, string excludeFileName = null, bool includeSubDirectories = true) {
            var directory = new DirectoryInfo(sourceDirectory);
            if (directory.Exists) {
                CreateDirectory(destinationDirectory);
                foreach (FileInfo file in directory.GetFiles()) {
                    if (null == excludeFileName || string.Compare(excludeFileName, file.Name, StringComparison.CurrentCultureIgnoreCase) != 0)
                        file.CopyTo(Path.Combine(destinationDirectory, file.Name), true);
                }
                if (includeSubDirectories) {
                    foreach (DirectoryInfo subDirectory in directory.GetDirectories()) {
                        CopyDirectory(subDirectory.FullName, Path.Combine(destinationDirectory, subDirectory.Name));
                    }
                }
            }
        }
        /// <summary>
        /// Streams source into destination in 64 KB blocks and returns whether the byte count
        /// equalled the source length. It returns true without copying when CopyIfNewer finds the
        /// destination at least as new, and false when the source is missing and stop is false;
        /// with stop true a missing source throws.
        /// </summary>
        public static bool CopyFile(string source, string destination, CopyMode copyMode = CopyMode.Overwrite, bool stop = true) {
            var incomplete = true;
            if (!File.Exists(source)) {
                if (stop)
                    throw new FileNotFoundException("Unable to copy, file not found: " + source);
            } else {
                if (CopyMode.CopyIfNewer == copyMode) {
                    var sfvi = FileVersionInfo.GetVersionInfo(source);
                    if (!string.IsNullOrEmpty(sfvi.FileVersion) && File.Exists(destination)) {
                        var dfvi = FileVersionInfo.GetVersionInfo(destination);
                        if (!string.IsNullOrEmpty(dfvi.FileVersion) && (new Version(sfvi.FileMajorPart, sfvi.FileMinorPart, sfvi.FileBuildPart, sfvi.FilePrivatePart) <= new Version(dfvi.FileMajorPart, dfvi.FileMinorPart, dfvi.FileBuildPart, dfvi.FilePrivatePart))) {
                            return true;
                        }
                    }
                }
                // The source is opened before the destination folder is created, so an unreadable
                // source fails before anything changes.
                using (var sstream = new FileStream(source, FileMode.Open, FileAccess.Read)) {
                    CreateDirectory(Path.GetDirectoryName(destination));
                    // The read-only flag is cleared so FileMode.Create can open the existing file
                    // for overwriting.
                    if (File.Exists(destination)) {
                        var dinfo = new FileInfo(destination);
                        dinfo.IsReadOnly = false;
                    }
                    // DontOverwrite uses CreateNew, which throws IOException when the destination
                    // exists; the other modes truncate it.
                    using (var dstream = new FileStream(destination, CopyMode.DontOverwrite == copyMode ? FileMode.CreateNew : FileMode.Create)) {
                        long copiedCount = 0;
                        int read;
                        byte[] buffer = new byte[65536];
                        while (0 != (read = sstream.Read(buffer, 0, buffer.Length))) {
                            dstream.Write(buffer, 0, read);
                            copiedCount += read;
                        }
                        // The copy is complete only when every byte of the source was written.
                        if (sstream.Length == copiedCount)
                            incomplete = false;
                    }
                }
            }
            return !incomplete;
        }
        public static string UserName {
            get =>
                Environment.UserName;
        }
        public static string ComputerName {
            get =>
                Dns.GetHostName();
        }
        /// <summary>
        /// Wraps the version of the assembly that defines type; a null type makes
        /// Assembly.GetAssembly throw.
        /// </summary>
        public static CbVersion GetAssemblyVersion(Type type) {
            return new CbVersion(Assembly.GetAssembly(type).GetName().Version);
        }

        /// <summary>
        /// Selects how Sign builds the signing command line: a PFX file on disk, a device described
        /// by signCommandLine, or a command line given entirely by the caller.
        /// </summary>
        public enum Certificate { Disk, Usb, CommandLine }

        /// <summary>
        /// Rebuilt from the registry on every read, unlike ExpressConnectorInfos, which is cached.
        /// </summary>
        public static ConnectorInfo[] GaltarixConnectorInfos {
            get => LoadGaltarixConnectorInfos();
        }

        /// <summary>
        /// Each matching subkey becomes a ConnectorInfo whose parameters hold one entry, "CB.Id",
        /// with seven strings in order: "0", subkey name, display name, name, file version of
        /// InstallLocation, category and targets.
        /// </summary>
        private static ConnectorInfo[] LoadGaltarixConnectorInfos() {
            var connectorInfos = new List<ConnectorInfo>();
            // Enumerates application subkeys under DorreNia and keeps only those whose Category is
            // "Galtarix,Export Connectors".
            using (var cbKey = Registry.LocalMachine.OpenSubKey(CBKeyPath)) {
                if (cbKey != null) {
                    foreach (var subKeyName in cbKey.GetSubKeyNames()) {
                        using (var applicationKey = cbKey.OpenSubKey(subKeyName)) {
                            var category = applicationKey.GetValue("Category") as string;
                            if ("Galtarix,Export Connectors" == category) {
                                var id = subKeyName;
                                var displayName = (string)applicationKey.GetValue("DisplayName");
                                var name = (string)applicationKey.GetValue("Name");
                                var installLocation = (string)applicationKey.GetValue("InstallLocation");
                                var targets = (string)applicationKey.GetValue("Targets");
                                // The FileVersionInfo call sits inside the try, so a missing
                                // InstallLocation file skips only that connector.
                                try {
                                    IDictionary<string, string[]> parameters = new Dictionary<string, string[]> {
                                        { "CB.Id", new[] { "0", id, displayName, name, FileVersionInfo.GetVersionInfo(installLocation).FileVersion.ToString(), category, targets } }
                                    };
                                    connectorInfos.Add(new ConnectorInfo(displayName, id, name, parameters, installLocation));
                                } catch (Exception) { // If the file is locked doing any action on the file, just ignore it.
                                }
                            }
                        }
                    }
                }
            }
            return connectorInfos.ToArray();
        }

        /// <summary>
        /// Cache for ExpressConnectorInfos; null means not loaded yet.
        /// </summary>
        private static ConnectorInfo[] m_ExpressConnectorInfos;
        /// <summary>
        /// The first read runs LoadExpressConnectorInfos, which starts external processes, and
        /// keeps its result; setting the property replaces the cache, and setting null forces a
        /// reload on the next read.
        /// </summary>
        public static ConnectorInfo[] ExpressConnectorInfos {
            get => m_ExpressConnectorInfos ?? (m_ExpressConnectorInfos = LoadExpressConnectorInfos());
            set => m_ExpressConnectorInfos = value;
        }

        /// <summary>
        /// Stages connectors in .\Temp, relative to the current directory. Order matters: the
        /// folder is cleared first so old descriptions are not read, connector DLLs go to
        /// .\Temp\ExportConnectors, the product's own DLLs from the parent folder go to .\Temp,
        /// then the helper runs and its XML is parsed before the folder is deleted. If the product
        /// is not installed or the first copy fails, an empty array is returned.
        /// </summary>
        private static ConnectorInfo[] LoadExpressConnectorInfos() {
            const string tempFolder = @".\Temp";
            DeleteDirectory(tempFolder);

            string sourceFolder;
            string destinationFolder;
            try {
                sourceFolder = GetSpecialName(SpecialName.ExpressConnectorsDirectory, "");
                destinationFolder = tempFolder + @"\ExportConnectors";
                CopyDlls(sourceFolder, destinationFolder);
            } catch (Exception) {
                return (new ConnectorInfo[0]);
            }

            // Copy the Galtarix files that the connectors needs
            sourceFolder = Path.Combine(sourceFolder, "..");
            destinationFolder = tempFolder;
            CopyDlls(sourceFolder, destinationFolder);

            // The helper runs once per connector API folder; each pass copies that folder's files
            // over .\Temp, overwriting the previous pass's copies, and waits for the helper to
            // exit without examining its exit code.
            foreach (var connectorApi in new[] { "3.1", "3.3" }) {
                CopyFile(@".\CB_ProductInfo.dll", Path.Combine(tempFolder, "CB_ProductInfo.dll"));
                CopyDirectory(@".\" + connectorApi, tempFolder);
                var listExpCo = @"CB_ListExpCo.exe";
                var process = new Process {
                    StartInfo = {
                        FileName = listExpCo,
                        WorkingDirectory = tempFolder
                    }
                };
                process.Start();
                process.WaitForExit();
            }

            var connectorInfos = new List<ConnectorInfo>();
            // Descriptions from both passes are read together from the .\Temp root after the loop.
            connectorInfos.AddRange(LoadConnectorInfos(tempFolder));
            DeleteDirectory(tempFolder);
            return connectorInfos.ToArray();
        }

        // ReSharper disable once InconsistentNaming
        private const string CBKeyPath = @"SOFTWARE\DorreNia";
        /// <summary>
        /// Parses every *.CBCIConnectorInfo file in the folder, expecting a root element whose
        /// ConnectorInfo child has Version and Members; only version 1 is accepted. Any exception,
        /// such as a later file's unknown version or a missing node, ends the whole scan, and the
        /// connectors parsed so far are still returned.
        /// </summary>
        private static ConnectorInfo[] LoadConnectorInfos(string tempConnectorsFolder) {
            var connectorInfos = new List<ConnectorInfo>();

            try {
                var files = Directory.GetFiles(tempConnectorsFolder, "*.CBCIConnectorInfo");
                foreach (var fileName in files) {
                    var doc = new XmlDocument();
                    doc.Load(fileName);
                    var connectorInfo = doc.DocumentElement.SelectSingleNode("ConnectorInfo");
                    var version = Convert.ToInt32(connectorInfo.SelectSingleNode("Version").InnerText);
                    var members = connectorInfo.SelectSingleNode("Members");

                    if (version == 1) {
                        var displayName = members.SelectSingleNode("Name").InnerText;
                        var id = members.SelectSingleNode("Id").InnerText;
                        var name = members.SelectSingleNode("StringId").InnerText;

                        IDictionary<string, string[]> parameters = new Dictionary<string, string[]>();
                        // Each Key element maps its Name to the texts of all its Value children in
                        // document order; a repeated Name makes Add throw and ends the scan.
                        foreach (XmlNode keyNode in members.SelectNodes("Key")) {
                            var key = keyNode.SelectSingleNode("Name").InnerText;

                            var valueNodes = keyNode.SelectNodes("Value");
                            var value = new string[valueNodes.Count];
                            for (var k = 0; k < valueNodes.Count; k++)
                                value[k] = valueNodes[k].InnerText;
                            parameters.Add(key, value);
                        }

                        // The DLL name drops the extension and the last two characters:
                        // "Conn32.CBCIConnectorInfo" gives "Conn32", then "Conn.dll". A base name
                        // shorter than two characters makes Substring throw.
                        var sourceFileName = Path.GetFileNameWithoutExtension(fileName);
                        sourceFileName = sourceFileName.Substring(0, sourceFileName.Length - 2) + ".dll";
                        connectorInfos.Add(new ConnectorInfo(displayName, id, name, parameters, sourceFileName));
                    }
                    else
                        throw new Exception("Invalid ConnectorInfo " + Path.GetFileNameWithoutExtension(fileName));
                }
            }
            catch (Exception) { // Connector probably invalid... so it's not much help to report
            }
            return connectorInfos.ToArray();
        }

        /// <summary>
        /// Copies only the top-level *.dll files, overwriting existing copies; a missing source
        /// directory makes Directory.GetFiles throw.
        /// </summary>
        private static void CopyDlls(string sourceDirectory, string destinationDirectory) {
            CreateDirectory(destinationDirectory);
            var files = Directory.GetFiles(sourceDirectory, "*.dll", SearchOption.TopDirectoryOnly);
            foreach (var file in files) {
                var destinationFile = Path.Combine(destinationDirectory, Path.GetFileName(file));
                CopyFile(file, destinationFile);
            }
        }
        /// <summary>
        /// Loads the whole file and returns the inner text of the first node matching the XPath, or
        /// defaultValue when none matches; load and XPath errors propagate.
        /// </summary>
        public static string XmlGetNodeValue(string fileName, string nodePath, string defaultValue) {
            var doc = new XmlDocument();
            doc.Load(fileName);
            var node = doc.SelectSingleNode(nodePath);
            if (node != null)
                return node.InnerText;
            else
                return defaultValue;
        }

        /// <summary>
        /// Sets the first matching node's inner text and rewrites the file; when nothing matches
        /// the file is left untouched and no error is reported.
        /// </summary>
        public static void XmlSetNodeValue(string fileName, string nodePath, string value) {
            var doc = new XmlDocument();
            doc.Load(fileName);
            var node = doc.SelectSingleNode(nodePath);
            if (node != null) {
                node.InnerText = value;
                doc.Save(fileName);
            }
        }

        /// <summary>
        /// Runs signProgram on a temporary local copy and copies the signed result back; an empty
        /// signProgram does nothing. Up to five runs are made, one second apart, and the fifth
        /// nonzero exit code throws, naming exeLabel.
        /// </summary>
        public static void Sign(string fileName, string signProgram, Certificate signPfxCertificate, string signPfxFileName, string signPfxPassword, string[] signCommandLine, string signDescription, string signUrl, string exeLabel = "program") {
            if (!string.IsNullOrEmpty(signProgram)) {
                // signtools cannot handle network file names, so copy the file to the local temp folder before signing it
                var fileNameTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".dat");
                // retry counts failed runs and advances only in the failure branch. fileName is
                // recopied at the start of each attempt, so every run starts from a fresh copy.
                for (var retry = 0; ; ) {

                    CopyFile(fileName, fileNameTemp);

                    var arguments = new List<string>();
                    // Disk passes the PFX file and password with SHA-256 file and timestamp
                    // digests and a fixed RFC 3161 timestamp server; Usb puts the caller's
                    // signCommandLine after the sign verb in place of the PFX options; CommandLine
                    // uses signCommandLine alone and appends only the quoted file name.
                    if (Certificate.Disk == signPfxCertificate) {
                        arguments.AddRange(new[] {
                            "sign",
                            "/d \"" + signDescription + "\"",
                            "/du " + signUrl,
                            "/f \"" + signPfxFileName + "\"",
                            "/fd sha256",
                            "/p " + signPfxPassword,
                            "/td sha256",
                            "/tr \"http://rfc3161timestamp.globalsign.com/advanced\"",
                            "\"" + fileNameTemp + "\""
                        });
                    } else if (Certificate.Usb == signPfxCertificate) {
                        arguments.AddRange(new[] { "sign" });
                        arguments.AddRange(signCommandLine);
                        arguments.AddRange(new[] {
                            "/d \"" + signDescription + "\"",
                            "/du " + signUrl,
                            "/fd sha256",
                            "/td sha256",
                            "/tr \"http://rfc3161timestamp.globalsign.com/advanced\"",
                            "\"" + fileNameTemp + "\""
                        });
                    } else {
                        arguments.AddRange(signCommandLine);
                        arguments.AddRange(new[] { "\"" + fileNameTemp + "\"" });
                    }

                    // Arguments are joined with single spaces; only the description, PFX path and
                    // file name are quoted, and the other values pass unquoted.
                    var process = new Process {
                        StartInfo = {
                            FileName = signProgram,
                            Arguments = string.Join(" ", arguments.ToArray()),
                            WindowStyle = ProcessWindowStyle.Hidden
                        }
                    };
                    process.Start();
                    process.WaitForExit();
                    // On success the signed copy overwrites the original and the temporary file is
                    // removed.
                    if (0 == process.ExitCode) {
                        CopyFile(fileNameTemp, fileName);
                        DeleteFile(fileNameTemp);
                        break;
                    } else if (++retry >= 5) {
                        throw new Exception($"Unable to sign {exeLabel}. Error #{process.ExitCode}.");
                    } else {
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// Without displayName the version comes from the registry. With it, the version is read
        /// from the installed file that InstallLocation names, read through the key already open:
        /// Mono shares one handle among keys opened on the same path, so opening and closing the
        /// key again inside would empty this one. The Targets value must be present, or Split
        /// throws.
        /// </summary>
        public static ProductInfo RegistryProductInfo(Guid applicationId, string displayName = null) {
            using (var cbKey = Registry.LocalMachine.OpenSubKey(CBKeyPath)) {
                if (cbKey != null) {
                    var idString = applicationId.ToString();
                    using (var applicationKey = cbKey.OpenSubKey(idString)) {
                        // Only the file name of InstallLocation is stored, while FileVersionInfo
                        // reads the full path; Targets is split on semicolons into the target
                        // list.
                        if (applicationKey != null)
                            return new ProductInfo(idString, (string)applicationKey.GetValue("DisplayName"), (string)applicationKey.GetValue("Name"), (string)applicationKey.GetValue("Category"), Path.GetFileName((string)applicationKey.GetValue("InstallLocation")), displayName == null ? (string)applicationKey.GetValue("Version") : FileVersionInfo.GetVersionInfo((string)applicationKey.GetValue("InstallLocation")).FileVersion, ((string)applicationKey.GetValue("Targets")).Split(';'));
                    }
                }
            }
            // Reached when the base key or the application's subkey is absent.
            return null;
        }
        /// <summary>
        /// Returns the raw InstallLocation value, which is null if the subkey exists without it;
        /// displayName is used only in the exception message.
        /// </summary>
        public static string ApplicationInfoInstallLocation(Guid applicationId, string displayName) {
            using (var cbKey = Registry.LocalMachine.OpenSubKey(CBKeyPath)) {
                if (cbKey != null) {
                    var idString = applicationId.ToString();
                    using (var applicationKey = cbKey.OpenSubKey(idString)) {
                        if (applicationKey != null)
                            return (string)applicationKey.GetValue("InstallLocation");
                    }
                }
            }
            // Also thrown when the DorreNia key itself is missing.
            throw new NoMoreException($@"{displayName} is not installed on your system.");
        }
    }
}
