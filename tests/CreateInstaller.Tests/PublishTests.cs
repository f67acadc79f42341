/*
 * Tests drive the installer tool's main window through its private click handlers and check what
 * reaches the local FTP, FTPS and SFTP servers by reading the folder those servers serve straight
 * from disk. Each test calls Open to write a fresh profile, point the window's settings at a
 * server and select that profile. Installer or FileNames then gives the local installer path that
 * the job reads. Run performs the click and answers the modal dialogs it opens from an
 * Application.Idle hook, collecting the text of every message box. Every path a test creates is
 * passed to Remember, and Dispose removes those paths, the written profiles and the seeded
 * registry key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using CI_Build.Modules;
using CI_Build.Modules.ExpressCommander;
using CI_Build.Modules.InstallFiles;
using CreateInstaller.Destination;
using CreateInstaller.Dialogs;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;

namespace CreateInstaller.Tests
{
    /// <summary>
    /// Publish, upload, links and beta jobs of the main window against the servers that
    /// .ci/servers starts on 127.0.0.1, which serve the folder Root.
    /// </summary>
    public class PublishTests : IDisposable
    {
        const string Host = "127.0.0.1";
        /// <summary>
        /// FTP and FTPS share FtpPort, and SFTP has its own port; Open picks SftpPort for security
        /// 2 and above.
        /// </summary>
        const int FtpPort = 10021, SftpPort = 10022;
        const string User = "citest", Password = "citest-pw";
        /// <summary>
        /// A remote path such as /downloads/x.exe is on disk at Root + "/downloads/x.exe", so a
        /// test reads an upload back with File.ReadAllBytes instead of over the network.
        /// </summary>
        const string Root = "/srv/ci-ftp";
        const string Local = "/var/tmp/ftp-tests";
        /// <summary>
        /// The registry key that Open writes for a Commander profile so that the product looks
        /// installed; Dispose deletes it only if m_Commander was set.
        /// </summary>
        const string CommanderKey = @"SOFTWARE\DorreNia\60dc7a2e-feb4-4520-a7c0-890f3fda5a3d";

        /// <summary>
        /// Paths to delete, in the order they were made; Dispose walks the list backwards, so
        /// entries added later, such as files inside remembered folders, go before their folders.
        /// </summary>
        readonly List<string> m_Made = new List<string>();
        /// <summary>
        /// Names of profiles written by Open; Dispose deletes each one with its side files.
        /// </summary>
        readonly List<string> m_Profiles = new List<string>();
        bool m_Commander;

        public PublishTests()
        {
            // Local is remembered first, so it is the last path removed, after every seed file and
            // build output placed under it.
            Directory.CreateDirectory(Local);
            Remember(Local);
        }

        public void Dispose()
        {
            foreach (var name in m_Profiles)
            {
                Window.DeleteProfile(name);
                // Side files that window jobs may write next to a profile; one test checks for
                // .CBCILinkInfo after an upload.
                foreach (var extension in new[] { ".CBCILinkInfo", ".CBCIBuild", ".CBCIBuildHeader" })
                    File.Delete(Path.Combine(Window.ProfilesFolder, name + extension));
            }
            // A path that is not a folder goes to File.Delete, which does nothing for a file that
            // is already gone as long as its folder still exists.
            foreach (var path in Enumerable.Reverse(m_Made))
                if (Directory.Exists(path)) Directory.Delete(path, true);
                else File.Delete(path);
            // Passing false means a missing key does not throw.
            if (m_Commander) Registry.LocalMachine.DeleteSubKeyTree(CommanderKey, false);
        }

        [Fact]
        public void PublishUploadsThePackedInstallerIntoTheFtpsFolder()
        {
            // Packed profile over FTPS (security 1); index 1 is the published installer, which the
            // publish job sends to FtpFolder.
            using (var window = Open("ftp Publish", true, 1))
            {
                var installer = Installer(window, 1);
                var remote = Remote("/downloads", installer);
                // Click returns false for any form that is not the PublishDialog, so other modal
                // forms are left for the message box handling in Run.
                var messages = Run(() => window.Call("btnPublish_ItemClick", null, null), form => Click(form as PublishDialog, "btnPublish"));

                Assert.Contains("ftp Publish description has been successfully published", messages);
                Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(remote));
                // No file with a .part suffix is left next to the upload.
                Assert.False(File.Exists(remote + ".part"));
            }
        }

        [Fact]
        public void PublishMultipleBuildsAndPublishesTheCheckedProfileOverSftp()
        {
            using (var window = Open("ftp Multiple", true, 2))
            {
                // The published installer is not written here, so only its expected path is taken;
                // the byte comparison below needs the publish run to have produced it.
                var installer = FileNames(window)[1];
                var remote = Remote("/downloads", installer);
                var messages = Run(() => window.Call("btnPublishMultiple_ItemClick", null, null), form =>
                {
                    var dialog = form as PublishMultipleDialog;
                    if (dialog == null) return false;
                    var profiles = Private<CheckedListBox>(dialog, "lstProfiles");
                    // FindIndex gives -1 if no listed profile has this name, and SetItemChecked
                    // then throws.
                    profiles.SetItemChecked(profiles.Items.Cast<ProfileDefinition>().ToList().FindIndex(profile => profile.Name == "ftp Multiple"), true);
                    Private<SimpleButton>(dialog, "btnPublish").PerformClick();
                    // Returning true marks the dialog as answered, so the idle hook does not click
                    // it a second time.
                    dialog.Close();
                    return true;
                });

                Assert.Contains("ftp Multiple description has been successfully published", messages);
                Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(remote));
            }
        }

        [Fact]
        public void CustomUploadSendsTheInstallerToTheFolderBrowsedOnThePlainFtpServer()
        {
            // Unpacked profile on plain FTP (security 0), so the built installer at index 0 is the
            // one uploaded.
            using (var window = Open("ftp Custom", false, 0))
            {
                var installer = Installer(window, 0);
                var remote = Remote("/downloads", installer);
                var messages = Run(() => window.Call("btnUploadInstaller_ItemClick", null, null), form =>
                {
                    var dialog = form as DestinationBrowseFolderDialog;
                    var folders = dialog == null ? null : Private<DevExpress.XtraTreeList.TreeList>(dialog, "lstFolders");
                    // The downloads node sits under the first root node; while the tree is still
                    // empty, node is null and false is returned, so Run tries again on a later
                    // idle.
                    var node = folders?.Nodes.FirstOrDefault()?.Nodes.FirstOrDefault(child => ((DestFolder)child.Tag).Name == "downloads");
                    if (node == null) return false;
                    folders.FocusedNode = node;
                    return Click(dialog, "btnOK");
                });

                Assert.Contains(Path.GetFileName(installer) + " has been successfully uploaded", messages);
                Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(remote));
            }
        }

        [Fact]
        public void UploadSendsTheDownloadPageAndInstallerToANewFolderAndKeepsItsLink()
        {
            // The upload needs the Standard download page template; if it is missing, it is made
            // from the copy in the test output, and MakeFolder registers the new folders for
            // removal.
            var standard = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ModuleDataDataDirectory, "CreateInstaller"), "HTML Templates", "Standard");
            if (!Directory.Exists(standard))
            {
                MakeFolder(standard);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HTML Templates", "Standard", "index.html"), Path.Combine(standard, "index.html"));
            }
            // Folders already on the server before the upload; the set difference after the upload
            // isolates the one folder the upload created.
            var before = Directory.GetDirectories(Root + "/installers");

            using (var window = Open("ftp Upload", false, 2))
            {
                var installer = Installer(window, 0);
                Remember(@"C:\DorreNia\I\ftp Upload");
                // No answer function is given, so only message boxes are handled during this
                // upload.
                var messages = Run(() => window.Call("btnUpload_Click", null, null));

                var added = Directory.GetDirectories(Root + "/installers").Except(before).ToArray();
                // The new folders are registered before any assertion, so Dispose removes them
                // even when an assertion fails.
                m_Made.AddRange(added);
                Assert.Contains("The installer has been successfully uploaded.", messages);
                var folder = Assert.Single(added);
                // The folder holds exactly the template's files plus the installer; both name
                // lists are sorted so their order does not matter.
                Assert.Equal(Directory.GetFiles(standard).Select(Path.GetFileName).Concat(new[] { Path.GetFileName(installer) }).OrderBy(name => name), Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
                Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(installer))));
                // The page names the installer, which shows the template was filled in rather than
                // copied unchanged.
                Assert.Contains(Path.GetFileName(installer), File.ReadAllText(Path.Combine(folder, "index.html")));

                var link = window.Field<TextEdit>("txtDownloadLink").Text;
                // The link ends with the name of the folder the upload created.
                Assert.Equal("https://www.dorrenia.example/installers/" + Path.GetFileName(folder), link);
                Assert.StartsWith("Uploaded on", window.Field<Control>("txtDownloadLinkInfo").Text);
                Assert.True(File.Exists(Path.Combine(Window.ProfilesFolder, "ftp Upload.CBCILinkInfo")));
                // The copy button must place exactly the shown link on the clipboard.
                window.Call("btnCopyDownloadLink_Click", null, null);
                Assert.Equal(link, Clipboard.GetText());
            }
        }

        [Fact]
        public void ArchiveExpiredMovesTheExpiredInstallersAndRemovesOldFoldersWithoutOne()
        {
            var installers = Root + "/installers/";
            // Archive folder and three installer folders, registered up front so they are removed
            // whatever the archive job leaves behind.
            foreach (var folder in new[] { "00000_Archive", "ftp-old", "ftp-gone", "ftp-fresh" })
                Remember(installers + folder);
            File.WriteAllText(Local + "/seed", "seed");
            // The seeds go through a real FTPS upload rather than direct file writes.
            using (var ftp = new DestRebexFtps(Host, FtpPort, User, Password, false, string.Empty))
                foreach (var file in new[] { "ftp-old/Old.exe", "ftp-gone/readme.txt", "ftp-fresh/Fresh.exe" })
                    ftp.UploadFile(Local + "/seed", "/installers/" + file, 1, false);
            // Only Old.exe is back-dated by three months, so ftp-old is the only folder holding an
            // expired installer.
            File.SetLastWriteTime(installers + "ftp-old/Old.exe", DateTime.Now.AddMonths(-3));
            // ftp-gone holds no installer, and its folder time is two days old, so it counts as an
            // old folder without one; ftp-fresh must survive.
            Directory.SetLastWriteTime(installers + "ftp-gone", DateTime.Now.AddDays(-2));

            using (var window = Open("ftp Links", false, 2))
            {
                // The && chain clicks Archive only once the dialog is a LinksDialog and its button
                // is enabled; until then false is returned and the next idle tries again.
                var messages = Run(() => window.Call("btnArchiveExpired_ItemClick", null, null), form =>
                    form is LinksDialog && Private<SimpleButton>(form, "btnArchive").Enabled && Click(form, "btnArchive"));

                Assert.Empty(messages);
                // The expired file is moved into a folder named from the file's base name and its
                // old folder: Old + "_" + ftp-old.
                Assert.Equal(new[] { "Old.exe" }, Directory.GetFiles(installers + "00000_Archive/Old_ftp-old").Select(Path.GetFileName));
                Assert.False(Directory.Exists(installers + "ftp-old"));
                Assert.False(Directory.Exists(installers + "ftp-gone"));
                Assert.True(File.Exists(installers + "ftp-fresh/Fresh.exe"));
            }
        }

        [Fact]
        public void BetaUploadsTheBaseInstallerThatInstallBetaDownloadsAndStarts()
        {
            // Commander profile, so Open also seeds the registry key; index 2 is the base
            // installer that the beta upload sends.
            using (var window = Open("ftp Beta", false, 1, true))
            {
                var installer = FileNames(window)[2];
                Directory.CreateDirectory(Path.GetDirectoryName(installer));
                // A real executable from the test output serves as the installer, because Install
                // Beta both downloads and starts it.
                File.Copy("SignTool.exe", installer);
                var remote = Remote("/downloads_beta", installer);
                var messages = Run(() => window.Call("btnUploadBeta_ItemClick", null, null));

                Assert.Equal(new[] { Path.GetFileName(installer) + " has been successfully uploaded" }, messages);
                Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(remote));

                var downloads = Utilities.GetSpecialName(Utilities.SpecialName.MyDownloads, "DorreNia");
                // The downloads folder is registered only if it was empty, so a folder that
                // already held other files is kept.
                if (!Directory.EnumerateFileSystemEntries(downloads).Any()) Remember(downloads);
                var downloaded = Path.Combine(downloads, Path.GetFileName(installer));
                Remember(downloaded);
                InstallBetaDialog dialog = null;
                messages = Run(() => window.Call("btnInstallBeta_ItemClick", null, null), form =>
                {
                    dialog = form as InstallBetaDialog;
                    var installers = dialog == null ? null : Private<ComboBoxEdit>(dialog, "lstInstallers");
                    // The answer waits until the installer list is filled and Install is enabled,
                    // then picks the entry whose Name equals the uploaded file's name.
                    if (installers == null || !Private<SimpleButton>(dialog, "btnInstall").Enabled) return false;
                    installers.SelectedItem = installers.Properties.Items.Cast<DestFile>().Single(file => file.Name == Path.GetFileName(installer));
                    return Click(dialog, "btnInstall");
                });

                Assert.Empty(messages);
                // dialog is captured by the lambda, so its result can be checked after Run
                // returns.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(downloaded));
            }
        }

        [Fact]
        public void AWrongPasswordOrAMissingFolderIsReportedAndLeavesNothingBehind()
        {
            // SFTP (security 2) here, so the wrong-password message below comes from the SFTP
            // login.
            using (var window = Open("ftp Errors", true, 2))
            {
                var settings = window.Field<AppSettings>("m_Settings");
                var installer = Installer(window, 1);

                settings.FtpPassword = "wrong";
                var messages = Run(() => window.Call("btnPublish_ItemClick", null, null), form => Click(form as PublishDialog, "btnPublish"));
                Assert.Equal(new[] { "Permission denied (password)." }, messages);
                // FTPS gives its own text for the same wrong password when the connection is made
                // directly.
                Assert.Contains("Login incorrect", Assert.ThrowsAny<Exception>(() => new DestRebexFtps(Host, FtpPort, User, "wrong", true, string.Empty)).Message);

                settings.FtpPassword = Password;
                settings.FtpFolder = "/missing/folder";
                messages = Run(() => window.Call("btnPublish_ItemClick", null, null), form => Click(form as PublishDialog, "btnPublish"));
                // A folder that does not exist is reported and is not created on the server.
                Assert.Equal(new[] { "Permission denied" }, messages);
                Assert.False(Directory.Exists(Root + "/missing"));

                // The upload dialog shown on its own against the missing folder must end with
                // Cancel and one error box.
                using (var upload = new WaitUploadDialog("", Host, FtpPort, User, Password, 1, "/missing", new[] { installer }, ""))
                {
                    messages = Run(() => upload.ShowDialog());
                    Assert.Equal(DialogResult.Cancel, upload.DialogResult);
                }
                Assert.StartsWith("Error while uploading", Assert.Single(messages));
            }
        }

        // Where the servers keep a file uploaded to the folder under the local file's name.
        string Remote(string folder, string localFile)
        {
            // Registered for removal whether or not a test's upload ever creates the file.
            var remote = Root + folder + "/" + Path.GetFileName(localFile);
            Remember(remote);
            return remote;
        }

        void Remember(string path)
        {
            m_Made.Add(path);
        }

        /// <summary>
        /// Creates the folder, to be removed from its first missing parent on.
        /// </summary>
        void MakeFolder(string folder)
        {
            // Climbs to the highest missing ancestor: for /a/b/c with only /a present, missing
            // ends as /a/b, so Dispose removes /a/b and everything below it.
            var missing = folder;
            while (!Directory.Exists(Path.GetDirectoryName(missing)))
                missing = Path.GetDirectoryName(missing);
            // If the folder already exists, missing is the folder itself and nothing is
            // remembered, so folders made outside the test are kept.
            if (!Directory.Exists(missing)) Remember(missing);
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Opens the window on a new profile of the name, its FTP settings pointed at the server of
        /// the security (0 FTP, 1 FTPS, 2 SFTP), as a master user (whose offline folder it needs),
        /// its folders below Local. A Commander profile's product is seeded as installed.
        /// </summary>
        Window Open(string name, bool pack, int security, bool commander = false)
        {
            // The window needs the private static OfflinePath of MainForm to exist before it opens
            // for a master user.
            MakeFolder((string)typeof(MainForm).GetField("OfflinePath", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
            // The description is what success messages quote, as in "ftp Publish description has
            // been successfully published"; a Commander profile gets "Commander", matching the
            // registry values below.
            var profile = new ProfileDefinition(Guid.NewGuid(), name, commander ? "Commander" : name + " description", "", false, pack, new[] { "1.0 first" }, "1.0", new IModule[] { commander ? (IModule)new KxpCommander() : new InstFiles() }, true, false);
            Directory.CreateDirectory(Window.ProfilesFolder);
            // The profile file must exist before the window is built, so that the window lists it
            // in lstProfile.
            using (var writer = new TextSerializer(File.Create(Path.Combine(Window.ProfilesFolder, name + ".CBCIProfile"))))
                profile.Serialize(writer);
            m_Profiles.Add(name);
            if (commander)
                using (var key = Registry.LocalMachine.CreateSubKey(CommanderKey))
                {
                    m_Commander = true;
                    foreach (var value in new[] { "DisplayName", "Name", "Category", "Targets" })
                        key.SetValue(value, "Commander");
                    // InstallLocation is set to the main assembly's own path, which is known to
                    // exist.
                    key.SetValue("InstallLocation", typeof(MainForm).Assembly.Location);
                }

            var window = new Window();
            // Settings are changed after construction through the private m_Settings field; the
            // window reads them later, when a job runs.
            var settings = window.Field<AppSettings>("m_Settings");
            settings.MasterUser = true;
            settings.BuildFolder = Local + "/build";
            settings.PublishedFolder = Local + "/published";
            settings.FtpAddress = Host;
            settings.FtpSecurity = security;
            // Security 0 or 1 gives FtpPort; 2 gives SftpPort.
            settings.FtpPort = 2 <= security ? SftpPort : FtpPort;
            settings.FtpUserName = User;
            settings.FtpPassword = Password;
            settings.FtpFolder = "/downloads";
            var profiles = window.Field<ComboBoxEdit>("lstProfile");
            // Selects the profile by its display text; if the name is not listed, IndexOf gives
            // -1.
            profiles.SelectedIndex = profiles.Properties.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf(name);
            return window;
        }

        /// <summary>
        /// Writes a small installer where the window's profile has the one of the index
        /// (0 built, 1 published, 2 base), newer than the profile.
        /// </summary>
        static string Installer(Window window, int index)
        {
            var fileName = FileNames(window)[index];
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            // 3000 bytes counting 0 to 255 and wrapping, since the byte cast turns 256 into 0.
            File.WriteAllBytes(fileName, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
            // A minute in the future, so the installer is newer than the profile file Open has
            // just written.
            File.SetLastWriteTime(fileName, DateTime.Now.AddMinutes(1));
            return fileName;
        }

        /// <summary>
        /// The window's installer names: built, published, base.
        /// </summary>
        static string[] FileNames(Window window)
        {
            // Invokes the private static InstallerFileNames with the window's current settings and
            // profile, so the names follow any settings a test has changed.
            return (string[])typeof(MainForm).GetMethod("InstallerFileNames", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { window.Field<AppSettings>("m_Settings"), window.Field<ProfileDefinition>("m_ProfileDefinition") });
        }

        static T Private<T>(object owner, string name)
        {
            // Finds only private instance fields declared on the owner's exact runtime type.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static bool Click(Form form, string button)
        {
            // A failed as-cast gives null here; returning false keeps Run waiting for the right
            // form.
            if (form == null) return false;
            Private<SimpleButton>(form, button).PerformClick();
            return true;
        }

        /// <summary>
        /// Runs the action, answering the modal forms it opens: each message box is read into the
        /// list returned and closed with its first answer (OK, Yes; an error without details), any
        /// other form by answer once that returns true. After a minute the forms are closed by
        /// force, and the test fails.
        /// </summary>
        static List<string> Run(Action action, Func<Form, bool> answer = null)
        {
            var messages = new List<string>();
            var answered = new HashSet<Form>();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            string stuck = null;
            EventHandler idle = (sender, e) =>
            {
                // Picks the most recently opened visible modal form not yet answered; after 60
                // seconds answered forms count again, so a form that never closed gets disposed.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(open => open.Modal && open.Visible && (!answered.Contains(open) || 60 < watch.Elapsed.TotalSeconds));
                if (form == null) return;
                if (60 < watch.Elapsed.TotalSeconds)
                {
                    stuck = form.Text;
                    // The form's title is kept for the failure message raised once the action
                    // returns.
                    form.Dispose();
                }
                else if (form.GetType() == typeof(Form))
                {
                    answered.Add(form);
                    messages.Add(string.Join(" ", Labels(form)));
                    form.DialogResult = form.CancelButton.DialogResult;
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    answered.Add(form);
                    messages.Add(Private<string>(form, "msgbox_text"));
                    Private<Button[]>(form, "buttons")[0].PerformClick();
                }
                else if (answer != null && answer(form))
                    answered.Add(form);
            };
            // Idle still fires inside the message loop of each nested ShowDialog, which is how
            // dialogs get answered while action blocks on them.
            Application.Idle += idle;
            try
            {
                action();
            }
            finally
            {
                // The handler is removed even if action throws, so later tests are not answered by
                // a stale closure.
                Application.Idle -= idle;
            }
            Assert.True(stuck == null, "Closed by force: " + stuck);
            return messages;
        }

        static IEnumerable<string> Labels(Control control)
        {
            // Depth-first: a Label gives its own text, and any other control gives the labels of
            // its children in order.
            return control is Label ? new[] { control.Text } : control.Controls.Cast<Control>().SelectMany(Labels);
        }
    }
}
