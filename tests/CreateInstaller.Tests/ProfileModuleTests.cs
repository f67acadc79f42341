/*
 * Drives the main window of the installer maker through its buttons, dialogs and message boxes,
 * and checks what it shows and what it writes to profile files. Each test claims its profile names
 * with Own, builds the files, folders and registry keys it needs through MakeFile, Folder, Seed
 * and Product, then opens one or more Window instances and acts on their controls, reached by
 * field name. Message boxes are answered by Reply through the idle loop, and results are read back
 * from the window's lists or from the saved profile with Read. xUnit makes a new instance for each
 * test, so each test gets its own settings snapshot and temporary folder, and Dispose undoes
 * everything in reverse order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.ExpressAutoBites;
using CI_Build.Modules.ExpressJobsBatches;
using CI_Build.Modules.ExpressScannerProfiles;
using CI_Build.Modules.GaltarixConnectors;
using CI_Build.Modules.InstallFiles;
using CI_Build.Modules.InstallFolders;
using CI_Build.Modules.WindowsMetaServer;
using CreateInstaller.Dialogs;
using CreateInstaller.Modules.ExpressAutoBites;
using CreateInstaller.Modules.ExpressJobsBatches;
using CreateInstaller.Modules.ExpressScannerProfiles;
using CreateInstaller.Modules.GaltarixConnectors;
using CreateInstaller.Modules.InstallFiles;
using CreateInstaller.Modules.InstallFolders;
using CreateInstaller.Modules.WindowsMetaServer;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Microsoft.Win32;
using Xunit;

namespace CreateInstaller.Tests
{
    /// <summary>
    /// The profile and module jobs of the main window, run as a user runs them, over profiles,
    /// files, folders and registry keys made here and removed afterwards.
    /// </summary>
    public class ProfileModuleTests : IDisposable
    {
        /// <summary>
        /// GetDirectoryName of ProfilesFolder is its parent, so the settings file lies one level
        /// above the profile files.
        /// </summary>
        static readonly string SettingsFile = Path.Combine(Path.GetDirectoryName(Window.ProfilesFolder), "CreateInstaller.CBCISettings");
        /// <summary>
        /// Keys under the local machine hive; a test that needs one writes it through Seed or
        /// Product, which also schedules its removal.
        /// </summary>
        const string ExpressKey = @"SOFTWARE\Galtarix\Galtarix Express";
        const string MetaServerKey = @"SOFTWARE\DorreNia\5edc4fab-79b3-4c13-8323-66275af10535";
        const string MailMatcherKey = @"SOFTWARE\DorreNia\9006f149-aa49-4b8e-ba69-386d945fa738";
        const string SearchablePdfKey = @"SOFTWARE\DorreNia\9940efc6-2cd5-4bd1-b635-a21401f912b1";
        const string ConnectorKey = @"SOFTWARE\DorreNia\0c1f8e2a-5d3b-4b7e-9a61-2f4c8d9e7b10";
        /// <summary>
        /// A second connector entry, separate from ConnectorKey, whose program file is never
        /// created.
        /// </summary>
        const string GoneConnectorKey = @"SOFTWARE\DorreNia\1c1f8e2a-5d3b-4b7e-9a61-2f4c8d9e7b10";
        const string AutoBitesKey = @"SOFTWARE\DorreNia\53cdbf86-b8be-47e1-9ee2-8ed2c053c2ba";
        /// <summary>
        /// The master panel depends on this folder; a test creates it through Folder only when it
        /// is absent, so an existing one is left in place.
        /// </summary>
        static readonly string OfflinePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorreNia/Programs/CreateInstaller/Data/Offline");

        /// <summary>
        /// A fresh temporary folder for each instance, made in the constructor and deleted
        /// recursively with everything MakeFile and Product put there.
        /// </summary>
        readonly string m_Folder = Path.Combine(Path.GetTempPath(), "prof-" + Guid.NewGuid());
        /// <summary>
        /// Taken when the instance is made, before the test runs; null records that there was no
        /// settings file, so Dispose deletes it rather than rewriting it.
        /// </summary>
        readonly byte[] m_Settings = File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;
        /// <summary>
        /// Names claimed through Own; Dispose deletes every one, whether or not the test got as far
        /// as creating the profile.
        /// </summary>
        readonly List<string> m_Profiles = new List<string>();
        /// <summary>
        /// Clean-up steps registered by Folder and Seed.
        /// </summary>
        readonly List<Action> m_Undo = new List<Action>();

        public ProfileModuleTests()
        {
            // MakeFile, Product and Dispose all rely on this folder existing.
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            // Enumerable.Reverse yields a reversed sequence and leaves the list as it is, whereas
            // List.Reverse would reorder it in place; the latest step is undone first.
            foreach (var undo in Enumerable.Reverse(m_Undo)) undo();
            foreach (var name in m_Profiles) Window.DeleteProfile(name);
            // The recursive delete also takes the program copies and data trees made under the
            // folder.
            Directory.Delete(m_Folder, true);
            // Puts back the exact bytes captured at construction, so a setting written to the file
            // during a test does not carry over.
            if (m_Settings == null) File.Delete(SettingsFile);
            else File.WriteAllBytes(SettingsFile, m_Settings);
        }

        /// <summary>
        /// A profile created through NewProfileDialog, filled in and saved, reloads unchanged in a
        /// second window.
        /// </summary>
        [Fact]
        public void ANewProfileIsFilledInSavedAndShownAgain()
        {
            // Claimed before the dialog creates the profile, so Dispose removes the new file.
            Own("prof New");
            using (var window = new Window())
            {
                // The first action clicks the toolbar button; the second fills in the
                // NewProfileDialog that opens and confirms it.
                Window.Answer<NewProfileDialog>(() => window.Field<BarButtonItem>("btnNewProfile").PerformClick(), dialog =>
                {
                    Get<TextEdit>(dialog, "txtName").Text = "prof New";
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                });
                // Confirming the dialog also selects the new profile in the list.
                Assert.Equal("prof New", Selected(window));

                window.Field<TextEdit>("txtDescription").Text = "New tools";
                window.Field<TextEdit>("txtVersion").Text = "1.5";
                // The date button writes a line from the version typed above and today's date:
                // with version 1.5 it is "Version 1.5 ", the date as yyyy-MM-dd, and a CRLF.
                window.Field<SimpleButton>("btnInsertDate").PerformClick();
                var history = window.Field<MemoEdit>("txtHistory");
                var inserted = string.Format("Version 1.5 {0:yyyy-MM-dd}\r\n", DateTime.Now);
                Assert.Equal(inserted, history.Text);
                // What the user types next follows the inserted line.
                Assert.Equal(inserted.Length, history.SelectionStart);

                // The history dialog holds the same text, so appending after the CRLF makes a
                // second history line.
                Window.Answer<HistoryDialog>(() => window.Field<SimpleButton>("btnHistory").PerformClick(), dialog =>
                {
                    var text = Get<MemoEdit>(dialog, "txtHistory");
                    text.Text += "- first tools";
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                });
                window.Field<SimpleButton>("btnSave").PerformClick();
                // Saving clears the pending change, which disables Save.
                Assert.False(window.Field<SimpleButton>("btnSave").Enabled);
            }

            // A second window reads the profile from disk, which shows the save reached the file.
            using (var window = new Window())
            {
                Select(window, "prof New");
                Assert.Equal("New tools", window.Field<TextEdit>("txtDescription").Text);
                Assert.Equal("1.5", window.Field<TextEdit>("txtVersion").Text);
                // Lines splits the history at the CRLF, giving the dated line and the appended
                // one.
                Assert.Equal(new[] {string.Format("Version 1.5 {0:yyyy-MM-dd}", DateTime.Now), "- first tools"}, window.Field<MemoEdit>("txtHistory").Lines);
            }
        }

        /// <summary>
        /// Renaming moves the profile file; deleting asks for confirmation, then removes both the
        /// file and the list entry.
        /// </summary>
        [Fact]
        public void AProfileNeverBuiltIsRenamedAndDeleted()
        {
            // Both the old and the new name are claimed, so whichever file is left after a failure
            // gets removed.
            Own("prof Old", "prof Renamed");
            // SaveProfile with only a name writes a profile with no modules.
            Window.SaveProfile("prof Old");
            using (var window = new Window())
            {
                Select(window, "prof Old");
                Window.Answer<RenameProfileDialog>(() => window.Field<BarButtonItem>("btnRenameProfile").PerformClick(), dialog =>
                {
                    Get<TextEdit>(dialog, "txtName").Text = "prof Renamed";
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                });
                // The old file is gone and the new one exists, so the rename moves the file rather
                // than copying it.
                Assert.False(File.Exists(ProfileFile("prof Old")));
                Assert.True(File.Exists(ProfileFile("prof Renamed")));
                Assert.Equal("prof Renamed", Selected(window));

                // Reply's messages are joined with |, so any extra box would change the string;
                // Yes confirms the deletion.
                Assert.Equal("Are you sure you want to permanently delete profile prof Renamed?",
                    string.Join("|", Reply(() => window.Field<BarButtonItem>("btnDeleteProfile").PerformClick(), DialogResult.Yes)));
                Assert.False(File.Exists(ProfileFile("prof Renamed")));
                Assert.DoesNotContain("prof Renamed", Listed(window));
                // Other profiles may remain in the folder, so after the deletion either nothing or
                // another profile is selected.
                var shown = window.Field<ComboBoxEdit>("lstProfile").SelectedItem;
                // The selected item's FileName is read by reflection from its runtime type, and
                // the description shown must match that profile's file.
                if (shown != null)
                    Assert.Equal(TextDeserializer.FromFile<ProfileDefinition>((string) shown.GetType().GetProperty("FileName").GetValue(shown)).Description, window.Field<TextEdit>("txtDescription").Text);
            }
        }

        /// <summary>
        /// Master user controls appear only when the MasterUser setting is on and the offline
        /// folder exists; the publishable filter then narrows the profile list.
        /// </summary>
        [Fact]
        public void TheMasterPanelAndThePublishableFilterNeedTheSettingAndTheOfflineFolder()
        {
            Own("prof Pack", "prof Plain");
            // Built directly rather than through SaveProfile so its flags can be set; the filter
            // below keeps this profile, so this definition counts as publishable.
            Save(new ProfileDefinition(Guid.NewGuid(), "prof Pack", "A pack", "", false, true, new string[0], "1.0", new IModule[0], true, false));
            // A plain profile, which the publishable filter hides.
            Window.SaveProfile("prof Plain");
            using (var window = new Window())
            {
                var master = window.Field<DropDownButton>("btnMaster");
                var filter = window.Field<BarCheckItem>("chkListPublishableOnly");
                var createInstaller = window.Field<BarButtonItem>("btnCreateInstaller");
                // No menu is opened here, so the handlers that set the visibility of the master
                // items are called directly before each group of checks.
                Action popups = () =>
                {
                    window.Call("EnableMasterUserOptions");
                    window.Call("popupMenuProfile_BeforePopup", null, new CancelEventArgs());
                    window.Call("popupMenuAdd_BeforePopup", null, new CancelEventArgs());
                };

                // Changes the window's settings object in memory; Dispose restores the settings
                // file afterwards.
                window.Field<AppSettings>("m_Settings").MasterUser = true;
                // Another run may have left the offline folder, which cannot be taken away here.
                if (!Directory.Exists(OfflinePath))
                {
                    // Without the offline folder everything stays hidden, even for a master user.
                    popups();
                    Assert.False(master.Visible);
                    Assert.Equal(BarItemVisibility.Never, filter.Visibility);
                    Assert.Equal(BarItemVisibility.Never, createInstaller.Visibility);
                    // Folder creates the path and registers the removal of only the part it made.
                    Folder(OfflinePath);
                }
                // Both conditions now hold, so the master button, pack check box, filter and
                // installer button all show.
                popups();
                Assert.True(master.Visible);
                Assert.True(window.Field<CheckEdit>("chkPack").Visible);
                Assert.Equal(BarItemVisibility.Always, filter.Visibility);
                Assert.Equal(BarItemVisibility.Always, createInstaller.Visibility);

                // Checking the filter lists only publishable profiles; unchecking it brings the
                // others back.
                filter.Checked = true;
                Assert.Contains("prof Pack", Listed(window));
                Assert.DoesNotContain("prof Plain", Listed(window));
                filter.Checked = false;
                Assert.Contains("prof Plain", Listed(window));

                // Turning the setting off hides the items again, even with the folder present.
                window.Field<AppSettings>("m_Settings").MasterUser = false;
                popups();
                Assert.False(master.Visible);
                Assert.Equal(BarItemVisibility.Never, filter.Visibility);
            }
        }

        /// <summary>
        /// Leaving a profile with changes, either by selecting another or by closing the window,
        /// prompts to save; Yes writes the file and No discards the change.
        /// </summary>
        [Fact]
        public void AnUnsavedChangeIsOfferedForSavingBeforeItIsLeft()
        {
            Own("prof Ask A", "prof Ask B");
            // Two modules, so that one can be deleted below as a change not made in a text field.
            Window.SaveProfile("prof Ask A", new InstFiles(), new InstFolders());
            Window.SaveProfile("prof Ask B");
            using (var window = new Window())
            {
                var save = window.Field<SimpleButton>("btnSave");
                Select(window, "prof Ask A");
                // The profile has just been loaded and nothing has changed, so Save is off.
                Assert.False(save.Enabled);
                // With no change, switching profiles raises no message box, so the Yes given here
                // is never used.
                Assert.Empty(Reply(() => Select(window, "prof Ask B"), DialogResult.Yes));

                Select(window, "prof Ask A");
                window.Field<TextEdit>("txtDescription").Text = "Changed";
                // Yes saves before switching, so reading the file gives the new description.
                Assert.Equal(new[] {"Do you want to save the changes to profile prof Ask A?"}, Reply(() => Select(window, "prof Ask B"), DialogResult.Yes));
                Assert.Equal("Changed", Read("prof Ask A").Description);

                Select(window, "prof Ask A");
                // Focuses the second module so that Delete removes it.
                window.Field<TreeList>("lstModules").FocusedNode = window.Field<TreeList>("lstModules").Nodes[1];
                window.Field<SimpleButton>("btnDelete").PerformClick();
                // No discards the deletion: the file still holds both modules, and reselecting the
                // profile shows both rows.
                Assert.Single(Reply(() => Select(window, "prof Ask B"), DialogResult.No));
                Assert.Equal(2, Read("prof Ask A").Modules.Length);

                Select(window, "prof Ask A");
                Assert.Equal(2, window.Field<TreeList>("lstModules").Nodes.Count);
                window.Field<TextEdit>("txtVersion").Text = "2.0";
                // Closing the form also prompts, and Yes writes the new version.
                Assert.Single(Reply(() => window.Form.Close(), DialogResult.Yes));
                Assert.Equal("2.0", Read("prof Ask A").Version);
            }
        }

        /// <summary>
        /// Files and folders added through their nested dialogs appear as module rows; they can be
        /// edited by double-click, moved and deleted, and are saved.
        /// </summary>
        [Fact]
        public void FilesAndFoldersAreAddedEditedMovedAndDeletedThroughTheirDialogs()
        {
            Own("prof Modules");
            Window.SaveProfile("prof Modules");
            // Two real files in the temporary folder; the second later replaces the first as the
            // source.
            var first = MakeFile("first.txt");
            var second = MakeFile("second.txt");
            using (var window = new Window())
            {
                Select(window, "prof Modules");
                Window.Answer<InstFilesDialog>(() => window.Field<BarButtonItem>("btnFiles").PerformClick(), dialog =>
                {
                    // btnAdd in the list dialog opens the single-file dialog, which Source fills
                    // and confirms; the outer OK then adds the module.
                    Window.Answer<InstFileDialog>(() => Get<SimpleButton>(dialog, "btnAdd").PerformClick(), file => Source(file, first));
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                });
                Window.Answer<InstFoldersDialog>(() => window.Field<BarButtonItem>("btnFolders").PerformClick(), dialog =>
                {
                    Window.Answer<InstFolderDialog>(() => Get<SimpleButton>(dialog, "btnAdd").PerformClick(), folder => Source(folder, m_Folder));
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                });
                // Rows joins label and description with a space; one entry in each module gives
                // the singular counts.
                Assert.Equal(new[] {"Windows Files 1 file", "Windows Folders 1 folder"}, Rows(window));
                var files = (InstFiles) Modules(window)[0];
                var folders = (InstFolders) Modules(window)[1];
                Assert.Equal(first, files.Files.Single().Source);
                Assert.Equal(m_Folder, folders.Folders.Single().Source);

                // Edited by double-click: the file takes another source.
                var before = new InstFiles(files.Files);
                Assert.True(before.Equals(files, false, null));
                var modules = window.Field<TreeList>("lstModules");
                modules.FocusedNode = modules.Nodes[0];
                // The double-click handler is called directly with a two-click left-button event;
                // it opens the dialog for the focused row, here the files module.
                Window.Answer<InstFilesDialog>(() => window.Call("lstModules_MouseDoubleClick", modules, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0)), dialog =>
                {
                    Window.Answer<InstFileDialog>(() => Get<SimpleButton>(dialog, "btnEdit").PerformClick(), file => Source(file, second));
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                });
                // The edit changes the module object held by the row, the same object read before
                // the dialog opened.
                Assert.Equal(second, files.Files.Single().Source);
                Assert.False(files.Equals(before, false, null));
                // A module rebuilt from the same folders equals the original; one with a different
                // source does not.
                Assert.True(new InstFolders(folders.Folders).Equals(folders, false, null));
                Assert.False(folders.Equals(new InstFolders(new[] {new InstFolder(first, new string[0], new string[0], InstFolder.ErrorMode.Merge)}), false, null));

                // Focus is on the folders row; moving it up puts it first and the focus moves with
                // it, so Delete then removes the folders module.
                modules.FocusedNode = modules.Nodes[1];
                window.Field<SimpleButton>("btnMoveUp").PerformClick();
                Assert.Equal(new[] {"Windows Folders 1 folder", "Windows Files 1 file"}, Rows(window));
                window.Field<SimpleButton>("btnDelete").PerformClick();
                Assert.Equal(new[] {"Windows Files 1 file"}, Rows(window));
                // The remaining row is renumbered to 1 in colNumber.
                Assert.Equal(1, modules.Nodes[0][window.Field<TreeListColumn>("colNumber")]);

                window.Field<SimpleButton>("btnSave").PerformClick();
            }
            // Read after the window is disposed, the saved profile holds only the files module,
            // with the edited source.
            Assert.Equal(second, ((InstFiles) Read("prof Modules").Modules.Single()).Files.Single().Source);
        }

        /// <summary>
        /// Moving rows up and down reorders the modules, keeps each row's number, child rows and
        /// focus, and saves the new order.
        /// </summary>
        [Fact]
        public void MovesKeepTheModulesTheirNumbersAndTheFocus()
        {
            Own("prof Order");
            // a has one file, b is a folder module and c is an empty file module, which lets order
            // tell them apart.
            var a = new InstFiles(new[] {new InstFile(MakeFile("a.txt"), new[] {"C:\\A"}, new string[0], InstFile.ErrorMode.Replace, false)});
            var b = new InstFolders();
            var c = new InstFiles();
            Window.SaveProfile("prof Order", a, b, c);
            using (var window = new Window())
            {
                Select(window, "prof Order");
                var modules = window.Field<TreeList>("lstModules");
                var up = window.Field<SimpleButton>("btnMoveUp");
                var down = window.Field<SimpleButton>("btnMoveDown");
                // Maps each row's module to a letter: a folder module is b, a file module with
                // exactly one file is a, and any other is c.
                Func<string> order = () => string.Join(",", Modules(window).Select(module => module is InstFolders ? "b" : ((InstFiles) module).Files.Length == 1 ? "a" : "c"));

                // The last row, c, can move up but not down.
                modules.FocusedNode = modules.Nodes[2];
                Assert.True(up.Enabled);
                Assert.False(down.Enabled);
                // Swapping c and b gives a,c,b, and the focus follows c to index 1.
                up.PerformClick();
                Assert.Equal("a,c,b", order());
                Assert.Same(modules.Nodes[1], modules.FocusedNode);

                // On the first row, a, up is off; two moves down go through c,a,b to c,b,a, which
                // leaves a last with the focus and down off.
                modules.FocusedNode = modules.Nodes[0];
                Assert.False(up.Enabled);
                down.PerformClick();
                down.PerformClick();
                Assert.Equal("c,b,a", order());
                Assert.Same(modules.Nodes[2], modules.FocusedNode);
                Assert.False(down.Enabled);
                // Every row keeps its number and its file rows below it.
                Assert.Equal(new object[] {1, 2, 3}, modules.Nodes.Select(node => node[window.Field<TreeListColumn>("colNumber")]).ToArray());
                // Only a has a child file row, and it is now third.
                Assert.Equal(new[] {0, 0, 1}, modules.Nodes.Select(node => node.Nodes.Count).ToArray());

                window.Field<SimpleButton>("btnSave").PerformClick();
                // The saved profile keeps the moved order.
                Assert.Equal("c,b,a", string.Join(",", Read("prof Order").Modules.Select(module => module is InstFolders ? "b" : ((InstFiles) module).Files.Length == 1 ? "a" : "c")));
            }
        }

        /// <summary>
        /// Product modules are added through their dialogs from faked registry entries and data
        /// folders, then reopened for editing with their choices kept.
        /// </summary>
        [Fact]
        public void AnInstalledProductIsAddedThroughItsDialogAndEditedAgain()
        {
            Own("prof Server");
            Window.SaveProfile("prof Server");
            // Registers the server under the display name the module class exposes, so the window
            // finds it installed.
            Product(MetaServerKey, WinMetaServerServer.DisplayName, "MetaServer");
            Product(MailMatcherKey, "Mail Matcher", "MailMatcher");
            var workflows = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorreNia/Programs/MetaServer/Data/Workflows");
            Folder(workflows);
            // An empty workflow file; the dialog lists it by name without its extension.
            File.WriteAllText(Path.Combine(workflows, "prof Flow.CBMSWorkflow"), "");
            Product(SearchablePdfKey, WinMetaServerSearchablePdf.DisplayName, "SearchablePdf");
            // The OCR languages are the files of the folder the Searchable PDF program installs.
            var tessdata = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "DorreNia/Programs/SearchablePdf/tessdata");
            Folder(tessdata);
            // Three language files; the dialog shows deu and eng by language name and leaves osd
            // out.
            foreach (var language in new[] {"deu", "eng", "osd"})
                File.WriteAllText(Path.Combine(tessdata, language + ".traineddata"), "");
            using (var window = new Window())
            {
                Select(window, "prof Server");
                // Reply answers any message box with OK, and Empty asserts that adding the module
                // raised none.
                Assert.Empty(Reply(() => Window.Answer<WinMetaServerServerDialog>(() => window.Field<BarButtonItem>("btnMetaServerServer").PerformClick(), dialog =>
                {
                    var list = Get<TreeList>(dialog, "lstWorkflows");
                    // The list fills after the dialog opens, so the test waits through Window.Pump
                    // until a row appears.
                    Window.Pump(() => list.Nodes.Count != 0);
                    Assert.Equal("prof Flow", list.Nodes[0][Get<TreeListColumn>(dialog, "colWorkflow")]);
                    // Ticks the select column of the only workflow.
                    list.Nodes[0][Get<TreeListColumn>(dialog, "colWfSelect")] = true;
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                }), DialogResult.OK));
                // This button adds its module without a dialog of its own.
                Assert.Empty(Reply(() => window.Field<BarButtonItem>("btnMailMatcher").PerformClick(), DialogResult.OK));
                Assert.Empty(Reply(() => Window.Answer<WinMetaServerSearchablePdfDialog>(() => window.Field<BarButtonItem>("btnMetaServerSearchablePdf").PerformClick(), dialog =>
                {
                    var list = Get<TreeList>(dialog, "lstLanguages");
                    Window.Pump(() => list.Nodes.Count != 0);
                    Assert.Equal(new object[] {"German", "English"}, list.Nodes.Select(node => node[Get<TreeListColumn>(dialog, "colLanguage")]).ToArray());
                    // Row 1 is English, so the module's languages become eng.
                    list.Nodes[1][Get<TreeListColumn>(dialog, "colSelected")] = true;
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                }), DialogResult.OK));
                // The descriptions count the chosen workflow and language; the server row also
                // reports zero databases and zero tasks.
                Assert.Equal(new[] {"Windows Applications MetaServer - Server, 1 workflow 0 databases 0 tasks", "Windows Applications Mail Matcher", "Windows Applications MetaServer - Searchable PDF, 1 language"}, Rows(window));
                Assert.Equal(new[] {"eng"}, ((WinMetaServerSearchablePdf) Modules(window)[2]).Languages);

                var modules = window.Field<TreeList>("lstModules");
                modules.FocusedNode = modules.Nodes[0];
                // Edit on the focused server row reopens its dialog with the saved tick restored;
                // clearing the tick empties WorkflowNames.
                Window.Answer<WinMetaServerServerDialog>(() => window.Field<SimpleButton>("btnEdit").PerformClick(), dialog =>
                {
                    var list = Get<TreeList>(dialog, "lstWorkflows");
                    Window.Pump(() => list.Nodes.Count != 0);
                    Assert.Equal(true, list.Nodes[0][Get<TreeListColumn>(dialog, "colWfSelect")]);
                    list.Nodes[0][Get<TreeListColumn>(dialog, "colWfSelect")] = false;
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                });
                Assert.Empty(((WinMetaServerServer) Modules(window)[0]).WorkflowNames);
            }
        }

        /// <summary>
        /// Without the product's registry key, its button shows a not-installed message and adds
        /// nothing.
        /// </summary>
        [Fact]
        public void AModuleWhoseProductIsMissingIsNotAdded()
        {
            Own("prof Missing");
            Window.SaveProfile("prof Missing");
            // These keys must be absent on the machine running the tests, or the messages below
            // would not appear.
            Assert.Null(Registry.LocalMachine.OpenSubKey(MailMatcherKey));
            Assert.Null(Registry.LocalMachine.OpenSubKey(ExpressKey));
            using (var window = new Window())
            {
                Select(window, "prof Missing");
                // One message for each click, answered with OK.
                Assert.Equal(new[] {"Mail Matcher is not installed on your system."}, Reply(() => window.Field<BarButtonItem>("btnMailMatcher").PerformClick(), DialogResult.OK));
                Assert.Equal(new[] {"Galtarix Express is not installed on your system."}, Reply(() => window.Field<BarButtonItem>("btnKxpBatches").PerformClick(), DialogResult.OK));
                // No rows and no pending change, so Save stays off.
                Assert.Empty(Rows(window));
                Assert.False(window.Field<SimpleButton>("btnSave").Enabled);
            }
        }

        /// <summary>
        /// Jobs, batches, scanner profiles, connectors and job profiles are read from a faked
        /// installation and database, chosen through their dialogs and stored by name.
        /// </summary>
        [Fact]
        public void ExpressJobsScannerProfilesAndConnectorsAreChosenFromWhatIsInstalled()
        {
            Own("prof Express");
            Window.SaveProfile("prof Express");
            // bin stands in for the product's program folder and db for its database folder; both
            // live in the temporary folder.
            var bin = Path.Combine(m_Folder, "Express");
            var db = Path.Combine(m_Folder, "Db");
            Directory.CreateDirectory(bin);
            // A copy of the application assembly serves as the product's program file.
            File.Copy(typeof(MainForm).Assembly.Location, Path.Combine(bin, "GaltarixExpress.exe"));
            // The job name is the folder under Jobs; for batches, the folder below the job's
            // folder under Batches gives the batch name, here Monday.
            MakeFile(@"Db/Jobs/Invoices/D/Job.JobHeader");
            MakeFile(@"Db/Batches/Invoices/Monday/D/Batch.BatchHeader");
            // The profile is kept as its path under Profiles without the extension, and the
            // returned path is used to delete the file at the end.
            var scannerProfile = MakeFile(@"Db/Scanners/Profiles/Fujitsu/Color.ScannerProfile", "<SerializedRoot><ScanSettings><Members><ScannerName>FolderScan</ScannerName></Members></ScanSettings></SerializedRoot>");
            // Points the product key at bin and db; values are given in name and value pairs.
            Seed(ExpressKey, "ApplicationPath", bin, "InstallationType", "CLIENTSERVER", "KXP_DatabaseLocation", db);
            // This connector's install location is the existing program copy, so it is offered.
            Seed(ConnectorKey, "DisplayName", "prof PDF Connector", "Name", "ProfPdfConnector", "Category", "Galtarix,Export Connectors", "InstallLocation", Path.Combine(bin, "GaltarixExpress.exe"), "Targets", "Galtarix Capture,*");
            // A connector whose file is gone is left out; the others are still offered.
            Seed(GoneConnectorKey, "DisplayName", "prof Gone Connector", "Name", "ProfGoneConnector", "Category", "Galtarix,Export Connectors", "InstallLocation", Path.Combine(bin, "Gone.dll"), "Targets", "Galtarix Capture,*");
            // An AutoBites job profile is kept by its folder's whole name, dot and all.
            Product(AutoBitesKey, KxpAutoBites.DisplayName, "AutoBites");
            var jobProfile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorreNia/Express/Programs/AutoBites/Data/Jobs/Invoices.2024");
            // Made through Folder so that only the newly created part of the path is removed; it
            // holds one settings file.
            Folder(jobProfile);
            File.WriteAllText(Path.Combine(jobProfile, "AutoBites.CBABJobSettings"), "");
            using (var window = new Window())
            {
                Select(window, "prof Express");
                // All four dialogs run under one Reply, which must see no message box.
                Assert.Empty(Reply(() =>
                {
                    Window.Answer<KxpJobsBatchesDialog>(() => window.Field<BarButtonItem>("btnKxpBatches").PerformClick(), dialog =>
                    {
                        var batches = Get<TreeList>(dialog, "lstBatches");
                        Window.Pump(() => batches.Nodes.Count != 0);
                        // The only batch created above is the first row.
                        Assert.Equal("Monday", batches.Nodes[0][Get<TreeListColumn>(dialog, "colBatch")]);
                        batches.Nodes[0][Get<TreeListColumn>(dialog, "colBatchSelect")] = true;
                        Get<SimpleButton>(dialog, "btnOK").PerformClick();
                    });
                    Window.Answer<KxpScannerProfilesDialog>(() => window.Field<BarButtonItem>("btnKxpScannerProfiles").PerformClick(), dialog =>
                    {
                        var profiles = Get<TreeList>(dialog, "lstProfiles");
                        Window.Pump(() => profiles.Nodes.Count != 0);
                        profiles.Nodes[0][Get<TreeListColumn>(dialog, "colSelected")] = true;
                        Get<SimpleButton>(dialog, "btnOK").PerformClick();
                    });
                    Window.Answer<KcConnectorsDialog>(() => window.Field<BarButtonItem>("btnKcConnectors").PerformClick(), dialog =>
                    {
                        var connectors = Get<TreeList>(dialog, "lstConnectors");
                        // Only the connector whose install location exists is listed, under its
                        // display name.
                        Assert.Equal("prof PDF Connector", connectors.Nodes.Single()[Get<TreeListColumn>(dialog, "colConnector")].ToString());
                        connectors.Nodes[0][Get<TreeListColumn>(dialog, "colSelected")] = true;
                        Get<SimpleButton>(dialog, "btnOK").PerformClick();
                    });
                    Window.Answer<KxpAutoBitesDialog>(() => window.Field<BarButtonItem>("btnAutoBites").PerformClick(), dialog =>
                    {
                        var profiles = Get<TreeList>(dialog, "lstJobProfiles");
                        Window.Pump(() => profiles.Nodes.Count != 0);
                        profiles.Nodes.Single()[Get<TreeListColumn>(dialog, "colSelected")] = true;
                        Get<SimpleButton>(dialog, "btnOK").PerformClick();
                    });
                }, DialogResult.OK));

                // Modules follow the order in which their dialogs were confirmed.
                var modules = Modules(window);
                var jobs = (KxpJobsBatches) modules[0];
                Assert.Equal(new[] {"Invoices"}, jobs.JobNames);
                Assert.Equal(new[] {"Monday"}, jobs.BatchNames);
                var scanner = (KxpScannerProfiles) modules[1];
                // Path.Combine supplies the platform separator used in the stored relative path.
                Assert.Equal(new[] {Path.Combine("Fujitsu", "Color")}, scanner.ProfileNames);
                Assert.Equal(new[] {"prof PDF Connector"}, ((KcConnectors) modules[2]).ConnectorNames);
                Assert.Equal(new[] {Path.Combine("Jobs", "Invoices.2024")}, ((KxpAutoBites) modules[3]).ProfileNames);

                // A scanner profile gone from Express is named as one when the installer is built.
                File.Delete(scannerProfile);
                // Build gets a writer over memory, and its folder arguments point into the
                // temporary folder.
                using (var writer = new TextSerializer(new MemoryStream()))
                {
                    // Build throws NoMoreException, naming the missing profile by its relative
                    // path.
                    var missing = Assert.Throws<NoMoreException>(() => scanner.Build(Path.Combine(m_Folder, "Build"), bin, db, m_Folder, null, "", Utilities.Certificate.CommandLine, "", "", new string[0], "", "", writer));
                    Assert.Equal("Scanner profile not found: " + Path.Combine("Fujitsu", "Color"), missing.Message);
                }
            }
        }

        // ----------------------------------------------------------------------------------------

        /// <summary>
        /// Takes the profile names for this test, removing what an interrupted run left of them.
        /// </summary>
        void Own(params string[] names)
        {
            // Deleting first clears any file an interrupted run left, so the test starts with no
            // profile of that name.
            foreach (var name in names) Window.DeleteProfile(name);
            m_Profiles.AddRange(names);
        }

        /// <summary>
        /// Reads an instance field of any visibility by name. GetField with NonPublic does not
        /// return private fields declared on a base class, so the loop walks up the base types
        /// until one declares the field; when none does, MissingFieldException names the runtime
        /// type.
        /// </summary>
        static T Get<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T) field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        static string ProfileFile(string name) => Path.Combine(Window.ProfilesFolder, name + ".CBCIProfile");

        /// <summary>
        /// Reads the profile back from disk, apart from what the window holds in memory.
        /// </summary>
        static ProfileDefinition Read(string name) => TextDeserializer.FromFile<ProfileDefinition>(ProfileFile(name));

        static void Save(ProfileDefinition profile)
        {
            // File.Create overwrites any existing file of that name.
            using (var writer = new TextSerializer(File.Create(ProfileFile(profile.Name))))
                profile.Serialize(writer);
        }

        /// <summary>
        /// Each listed item as its ToString text, in list order, which Select relies on for
        /// indexes.
        /// </summary>
        static List<string> Listed(Window window) => window.Field<ComboBoxEdit>("lstProfile").Properties.Items.Cast<object>().Select(item => item.ToString()).ToList();

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        static string Selected(Window window) => window.Field<ComboBoxEdit>("lstProfile").SelectedItem?.ToString();

        static void Select(Window window, string name)
        {
            // A name that is not listed gives IndexOf -1. Setting the index is what raises the
            // save prompt in the unsaved-change test.
            window.Field<ComboBoxEdit>("lstProfile").SelectedIndex = Listed(window).IndexOf(name);
        }

        /// <summary>
        /// Reads the module object stored in the colModule cell of each top-level row, in row
        /// order; child file rows are not included.
        /// </summary>
        static IModule[] Modules(Window window) => window.Field<TreeList>("lstModules").Nodes.Select(node => (IModule) node[window.Field<TreeListColumn>("colModule")]).ToArray();

        /// <summary>
        /// Each module row as its label and description.
        /// </summary>
        static string[] Rows(Window window) => window.Field<TreeList>("lstModules").Nodes.Select(node => node[window.Field<TreeListColumn>("colLabel")] + " " + node[window.Field<TreeListColumn>("colDescription")]).ToArray();

        /// <summary>
        /// Sets a file or folder dialog's source and confirms it.
        /// </summary>
        static void Source(Form dialog, string source)
        {
            // The source is typed into the combo box text rather than chosen from its items.
            Get<ComboBoxEdit>(dialog, "txtSource").Text = source;
            Get<SimpleButton>(dialog, "btnOK").PerformClick();
        }

        /// <summary>
        /// Runs action, answering every message box it opens with result, and returns their messages.
        /// </summary>
        static List<string> Reply(Action action, DialogResult result)
        {
            // Collected in the order in which the boxes appear.
            var messages = new List<string>();
            // Idle fires whenever the message loop goes quiet, including the loop a modal box
            // runs, so the handler sees each box once it is shown.
            EventHandler idle = (sender, e) =>
            {
                // A modal, visible form that is either a plain Form or has the type name
                // MessageBoxForm counts as a message box; other dialogs are left to Window.Answer.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible && (form.GetType() == typeof(Form) || form.GetType().Name == "MessageBoxForm"));
                if (box == null) return;
                // Uses the non-public UIAMessage property when the box type has one; otherwise it
                // takes the first Label found one level down in the box's controls.
                messages.Add((string) box.GetType().GetProperty("UIAMessage", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) ?? box.Controls.OfType<Control>().SelectMany(control => control.Controls.OfType<Label>()).First().Text);
                // Setting DialogResult on a modal form closes it and returns result to the code
                // that showed it.
                box.DialogResult = result;
            };
            Application.Idle += idle;
            try
            {
                action();
            }
            finally
            {
                // Removed in finally, so message boxes raised later in the test are not answered.
                Application.Idle -= idle;
            }
            return messages;
        }

        string MakeFile(string name, string text = "")
        {
            // name may hold subfolders, as the data paths in the test that uses Express do.
            var fileName = Path.Combine(m_Folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllText(fileName, text);
            return fileName;
        }

        /// <summary>
        /// Creates the folder and removes what was created of its path afterwards.
        /// </summary>
        void Folder(string path)
        {
            // top starts at the full path and climbs while its parent is missing, so it ends at
            // the highest folder that does not yet exist; if only the last two levels are new, top
            // is the first of them.
            var top = Path.GetFullPath(path.Replace('\\', '/'));
            while (!Directory.Exists(Path.GetDirectoryName(top))) top = Path.GetDirectoryName(top);
            // When the path already exists, top is the path itself and nothing is registered, so
            // existing folders are left alone.
            if (!Directory.Exists(top)) m_Undo.Add(() => Directory.Delete(top, true));
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Sets the values, in name and value pairs, of a local machine key removed afterwards.
        /// </summary>
        void Seed(string key, params string[] values)
        {
            // CreateSubKey opens the key if it is present or creates it; writing to the local
            // machine hive needs administrative rights.
            using (var registryKey = Registry.LocalMachine.CreateSubKey(key))
                for (var i = 0; i < values.Length; i += 2)
                    registryKey.SetValue(values[i], values[i + 1]);
            // With false, the removal passes without an error if the key is already gone.
            m_Undo.Add(() => Registry.LocalMachine.DeleteSubKeyTree(key, false));
        }

        /// <summary>
        /// Registers an installed product of the maker, its program file a copy of a versioned one.
        /// </summary>
        void Product(string key, string displayName, string name)
        {
            // Each product's program sits in its own subfolder of the temporary folder, named
            // after name.
            var program = Path.Combine(m_Folder, name, name + ".exe");
            Directory.CreateDirectory(Path.GetDirectoryName(program));
            File.Copy(typeof(MainForm).Assembly.Location, program);
            // Registers the display name, name, category, install location, version 1.0 and
            // target, which the window looks up.
            Seed(key, "DisplayName", displayName, "Name", name, "Category", "Windows,Programs", "InstallLocation", program, "Version", "1.0", "Targets", "Windows");
        }
    }
}
