using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.InstallFiles;
using CI_Build.Modules.WindowsMetaServer;
using CreateInstaller.Controls;
using CreateInstaller.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;

namespace CreateInstaller.Tests
{
    /// <summary>
    /// Build, Setup, Explore, Help and Check for Updates jobs of the main window, over profiles,
    /// files and registry keys made here, its folders below Folder.
    /// </summary>
    public class BuildTests : IDisposable
    {
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "bld-tests");
        // What the explorer.exe stand-in was asked to open, one line each, in the working folder.
        static readonly string Log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "explorer.log");
        const string OperatorClient = "f05e7c90-b40b-418a-a9df-56689067f10a", MetaServer = "5edc4fab-79b3-4c13-8323-66275af10535", BarCodeGenerator = "37498af9-4a62-4798-8360-9679c8b666c1", CreateInstallerId = "ae43f3f1-0a37-4cbe-bd30-40f0db243411";

        readonly List<string> m_Profiles = new List<string>();
        readonly List<Action> m_Undo = new List<Action>();

        public BuildTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            foreach (var undo in Enumerable.Reverse(m_Undo))
                undo();
            foreach (var name in m_Profiles)
                foreach (var file in Directory.GetFiles(Window.ProfilesFolder, name + "*.CBCI*"))
                    File.Delete(file);
            Directory.Delete(Folder, true);
            File.Delete(Log);
        }

        [Fact]
        public void BuildMakesTheInstallerWithTheOptionsCheckedOnTheWindow()
        {
            var files = Files();
            using (var window = Open("bld Build", "bld Build tools", "1.2", false, false, files))
            {
                window.Field<CheckEdit>("chkUninstaller").Checked = true;
                window.Field<CheckEdit>("chkInstallDemo").Checked = true;
                window.Call("btnSave_Click", null, EventArgs.Empty);
                Assert.Empty(Answering(() => window.Call("btnBuild_Click", null, EventArgs.Empty)));

                var installer = FileNames(window)[0];
                var settings = TextDeserializer.FromFile<BuildFile>(Path.Combine(Window.ProfilesFolder, "bld Build.CBCIBuild"));
                Assert.True(settings.DemoFiles);
                Assert.Equal(files.Files[0].Source, Assert.IsType<InstFiles>(Assert.Single(settings.Modules)).Files.Single().Source);
                // The archive names its entries in plain text: the uninstaller's folder U and file.
                Assert.Contains(Base64("U") + "/" + Base64("Uninstaller.exe"), Encoding.ASCII.GetString(Resource(installer, 102)));
                Assert.False(Directory.Exists(Path.Combine(@"C:\DorreNia\I", "bld Build")));
            }
        }

        [Fact]
        public void AMasterKeepsTheTemporaryBuildOfAPackExploresItAndPublishesItsOneCopy()
        {
            using (var window = Open("bld Pack", "bld Pack tools", "1.2", true, true, Files()))
            {
                window.Call("popupMenuMaster_BeforePopup", null, new CancelEventArgs());
                window.Field<BarCheckItem>("chkKeepOnDisk").PerformClick();
                var temporary = Path.Combine(@"C:\DorreNia\I", "bld Pack");
                m_Undo.Add(() => { if (Directory.Exists(temporary)) Directory.Delete(temporary, true); });
                Assert.Empty(Answering(() => window.Call("btnBuild_Click", null, EventArgs.Empty)));

                var names = FileNames(window);
                Assert.Equal("DorreNia_bld_Pack_tools_1.2.exe", Path.GetFileName(names[1]));
                Assert.Equal(File.ReadAllBytes(names[0]), File.ReadAllBytes(names[1]));
                Assert.True(File.Exists(Path.Combine(temporary, "Modules.Settings")));
                string[] published = null;
                Window.Answer<PublishDialog>(() => window.Call("btnPublish_ItemClick", null, null), dialog =>
                {
                    published = Private<MemoEdit>(dialog, "txtSummary").Lines;
                    Private<SimpleButton>(dialog, "btnCancel").PerformClick();
                });
                Assert.Equal(new[] { "Installers:", names[1] }, published);
                window.Call("popupMenuExplore_BeforePopup", null, new CancelEventArgs());
                var exploreBuild = window.Field<BarButtonItem>("btnExploreBuild");
                Assert.Equal(BarItemVisibility.Always, exploreBuild.Visibility);
                Assert.Equal(temporary, Explored(exploreBuild.PerformClick));
            }
        }

        [Fact]
        public void BuildBaseInstallerBuildsOnlyTheProductAtTheProductsVersion()
        {
            var validate = Product("Validate.exe");
            // The installed program's own uninstaller is not shipped.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(validate), "uninstaller.exe"), "");
            Installed(OperatorClient, "MetaServer - Operator Client", validate);
            using (var window = Open("bld Base", "MetaServer - Operator Client", "2.0", false, true, Files(), new WinMetaServerValidate()))
            {
                window.Call("popupMenuMaster_BeforePopup", null, new CancelEventArgs());
                var buildBase = window.Field<BarButtonItem>("btnBuildBase");
                Assert.True(buildBase.Enabled);
                Assert.Equal(new[] { "Invalid version. The version of the product is 1.0(0)" }, Answering(buildBase.PerformClick));

                window.Field<TextEdit>("txtVersion").Text = "1.0(0)";
                window.Call("btnSave_Click", null, EventArgs.Empty);
                Assert.Empty(Answering(buildBase.PerformClick));

                var names = FileNames(window);
                Assert.Equal("DorreNia_MetaServer_-_Operator_Client_Base_1.0.exe", Path.GetFileName(names[2]));
                Assert.True(File.Exists(names[2]));
                Assert.DoesNotContain(Base64("uninstaller.exe"), Encoding.ASCII.GetString(Resource(names[2], 102)));
                Assert.False(File.Exists(names[1]));
                var settings = TextDeserializer.FromFile<BuildFile>(Path.Combine(Window.ProfilesFolder, "bld Base_Base.CBCIBuild"));
                Assert.IsType<WinMetaServerValidate>(Assert.Single(settings.Modules));
            }
        }

        [Fact]
        public void AServerModuleBuildsWithTheWorkflowAndTaskFilesItsDialogLists()
        {
            Installed(MetaServer, "MetaServer - Server", Product("MetaServer.exe"));
            var product = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorreNia/Programs/MetaServer");
            if (!Directory.Exists(product)) m_Undo.Add(() => Directory.Delete(product, true));
            foreach (var file in new[] { "Data/Workflows/bld Flow.CBMSWorkflow", "Data/Tasks/bld Task.CBMSTask" })
            {
                var path = Path.Combine(product, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "");
                m_Undo.Add(() => File.Delete(path));
            }
            using (var window = Open("bld Server", "bld Server tools", "1.2", false, false, new WinMetaServerServer(false, new[] { "bld Flow" }, new[] { "bld Task" }, new ServerDatabase[0])))
                Assert.Empty(Answering(() => window.Call("btnBuild_Click", null, EventArgs.Empty)));
        }

        [Fact]
        public void ASearchablePdfModuleBuildsWithTheLanguageFilesItsDialogLists()
        {
            Installed(WinMetaServerSearchablePdf.ApplicationId.ToString(), WinMetaServerSearchablePdf.DisplayName, Product("SearchablePdf.exe"));
            // Mono has no Program Files folder: the dialog lists the folder below the working one.
            var top = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DorreNia");
            if (!Directory.Exists(top)) m_Undo.Add(() => Directory.Delete(top, true));
            var tessdata = Path.Combine(top, "Programs/SearchablePdf/tessdata");
            Directory.CreateDirectory(tessdata);
            foreach (var name in new[] { "pdf.ttf", "osd.traineddata", "eng.traineddata" })
                File.WriteAllText(Path.Combine(tessdata, name), name);
            using (var window = Open("bld Pdf", "bld Pdf tools", "1.2", false, false, new WinMetaServerSearchablePdf(false, new[] { "eng" })))
                Assert.Empty(Answering(() => window.Call("btnBuild_Click", null, EventArgs.Empty)));
        }

        [Fact]
        public void SetupSavesTheFoldersNameFormulaAndSigningThatTheNextStartReadsBack()
        {
            KeepSettings();
            var preview = "";
            using (var window = Open("bld Setup", "bld Setup tools", "1.2", false, true, Files()))
                Window.Answer<SetupDialog>(() => window.Call("btnSetup_Click", null, EventArgs.Empty), dialog =>
                {
                    Private<ComboBoxEdit>(dialog, "txtBuildFolder").Text = Folder + "/Setup";
                    var name = Private<Formula>(dialog, "txtBuildInstaller");
                    Private<ComboBoxEdit>(name, "txtValue").Text = @"{ Profile Name }\{ Profile Version, 1 }";
                    preview = name.Text;
                    Private<ComboBoxEdit>(dialog, "lstSignPfxCertificate").SelectedIndex = 2;
                    Private<TextEdit>(dialog, "txtSignProgramOnline").Text = "SignTool.exe";
                    Private<MemoEdit>(dialog, "txtSignCommandLineOnline").Lines = new[] { "sign", "/a" };
                    Private<SimpleButton>(dialog, "btnOK").PerformClick();
                });

            Assert.Equal(@"bld Setup\1.2.exe", preview);
            using (var window = new Window())
            {
                var settings = window.Field<AppSettings>("m_Settings");
                Assert.True(settings.MasterUser);
                Assert.Equal(Folder + "/Setup", settings.BuildFolder);
                Assert.Equal(new[] { "", "PrNa", "\\", "PrVe,1", "" }, settings.BuildInstaller);
                Assert.Equal(Utilities.Certificate.CommandLine, settings.SignPfxCertificate);
                Assert.Equal("SignTool.exe", settings.SignProgramOnline);
                Assert.Equal(new[] { "sign", "/a" }, settings.SignCommandLineOnline);
            }
        }

        [Fact]
        public void ExploreOpensTheFolderOfEachItemAndWorkflowsOnlyWhereMetaServerIsInstalled()
        {
            // The MetaServer without the Bar Code Generator, whose check once stood in the way.
            Installed(BarCodeGenerator);
            Installed(MetaServer, "MetaServer - Server", Product("MetaServer.exe"));
            using (var window = Open("bld Explore", "bld Explore tools", "1.2", false, false, Files()))
            {
                var settings = window.Field<AppSettings>("m_Settings");
                Directory.CreateDirectory(settings.BuildFolder);
                Assert.Equal(settings.BuildFolder, Explored(window.Field<BarButtonItem>("btnExploreInstallers2").PerformClick));
                var workflows = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorreNia/Programs/MetaServer/Data/Workflows");
                Assert.StartsWith(Explored(window.Field<BarButtonItem>("btnExploreWorkflowsOnline2").PerformClick).Replace('\\', '/'), workflows);

                Installed(MetaServer);
                Assert.Equal("MetaServer - Server is not installed on your system.", Assert.Throws<NoMoreException>(() => window.Call("btnExploreWorkflowsOnline_ItemClick", null, null)).Message);
            }
        }

        [Fact]
        public void ExploreOfAProductNotInstalledTellsSoAndTheProgramGoesOn()
        {
            Installed(MetaServer);
            List<string> messages = null;
            var open = false;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                var form = Application.OpenForms.OfType<MainForm>().FirstOrDefault(window => window.Visible && !Private<Timer>(window, "timerLoad").Enabled);
                if (form == null) return;
                Application.Idle -= idle;
                Private<DropDownButton>(form, "btnExplore").PerformClick();
                var menu = Private<ContextMenuStrip>(Private<PopupMenu>(form, "popupMenuExplore"), "m_Strip");
                var item = menu.Items.Cast<ToolStripItem>().Single(link => link.Text == "MetaServer Workflows").Bounds;
                messages = Answering(() => Click(menu, item.X + 5, item.Y + 5));
                open = form.Visible;
                form.Close();
            };
            Application.Idle += idle;
            // The program as Program.Main starts it, until the window closes.
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/debug", "/k" } });
            Assert.Equal(new[] { "MetaServer - Server is not installed on your system." }, messages);
            Assert.True(open);
        }

        [Fact]
        public void HelpOpensTheHelpPageInTheBrowser()
        {
            using (var window = new Window())
                Assert.Equal("https://www.dorrenia.example/installer/installer-help", Explored(() => window.Call("btnHelp_Click", null, EventArgs.Empty)));
        }

        [Fact]
        public void CheckForUpdatesTellsThatTheProgramIsNotInstalled()
        {
            Installed(CreateInstallerId);
            using (var window = Open("bld Update", "bld Update tools", "1.2", false, false, Files()))
                Assert.Equal(new[] { "Unable to check for updates.\r\n\r\nCreate Installer is not installed on this computer." }, Answering(() => window.Call("btnUpdates_Click", null, EventArgs.Empty)));
        }

        [Fact]
        public void CheckForUpdatesInstallsTheNewerVersionAndRestartsTheInstalledCopy()
        {
            KeepSettings();
            // The installed copy is the explorer.exe stand-in, which records how it was started.
            var installed = Path.Combine(Folder, "Installed", "CreateInstaller.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(installed));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "explorer.exe"), installed);
            Installed(CreateInstallerId, "Create Installer", installed);
            var setup = Path.Combine(Folder, "CreateInstaller_9.9.exe");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installer.exe"), setup);
            var downloaded = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.MyDownloads, "DorreNia"), Path.GetFileName(setup));
            m_Undo.Add(() => File.Delete(downloaded));
            var lists = "<Lists xmlns:z='#RowsetSchema'><List Name='{1}' Title='Product Versions' BaseType='0'><Fields><Field Name='Title' DisplayName='Titel' Type='Text' />"
                + "<Field Name='Version' DisplayName='Version' Type='Text' /><Field Name='Installers' DisplayName='Installers' Type='Note' /><Field Name='History' DisplayName='Version History' Type='Note' /></Fields>"
                + "<z:row ows_ID='1' ows_Title='" + CreateInstallerId + "' ows_Version='9.9' ows_Installers='" + new Uri(setup) + "&#xD;&#xA;base' ows_History='9.9 new' /></List></Lists>";

            string message = null;
            using (new ListService(lists))
            using (var window = Open("bld Update", "bld Update tools", "1.2", false, false, Files()))
            {
                Assert.Equal("/r", Explored(() => Window.Answer<UpdateDialog>(() => window.Call("btnUpdates_Click", null, EventArgs.Empty), dialog =>
                {
                    var install = Private<SimpleButton>(dialog, "btnInstall");
                    Window.Pump(() => install.Enabled);
                    message = Private<LabelControl>(dialog, "txtMessage").Text;
                    install.PerformClick();
                })));
                Assert.False(window.Form.Visible);
            }
            Assert.Equal("Version 9.9 is available (installed: 1.0.0.0). Do you want to download and install it?", message);
            Assert.Equal(File.ReadAllBytes(setup), File.ReadAllBytes(downloaded));
        }

        [Fact]
        public void TheInstallerNamesComeFromTheFormulasWithProfileAndProductValues()
        {
            Installed(OperatorClient, "MetaServer - Operator Client", Product("Validate.exe"));
            var settings = new AppSettings { BuildFolder = Folder, PublishedFolder = Folder + "/Published" };
            var product = new ProfileDefinition(Guid.NewGuid(), "bld Names", "MetaServer - Operator Client", "", false, false, new string[0], "1.0(0)", new IModule[] { new WinMetaServerValidate() }, false, false);
            var pack = new ProfileDefinition(Guid.NewGuid(), "bld Names", "A/B pack", "", false, true, new string[0], "2.5(3)", new IModule[] { Files() }, false, false);

            Assert.Equal(new[] { Path.Combine(Folder, "bld Names", "bld_Names_2.5(3).exe"), "", "" }, InstallerFileNames(settings, pack));
            settings.MasterUser = true;
            Assert.Equal(Path.Combine(Folder, "Published", "bld Names", "DorreNia_A_B_pack_2.5.exe"), InstallerFileNames(settings, pack)[1]);
            Assert.Equal("", InstallerFileNames(settings, pack)[2]);
            Assert.Equal(new[] { "DorreNia_MetaServer_-_Operator_Client_1.0.exe", "DorreNia_MetaServer_-_Operator_Client_Base_1.0.exe" }, InstallerFileNames(settings, product).Skip(1).Select(Path.GetFileName));

            var formula = new CreateInstaller.Evaluate.FileName.EvaluateFileName(new[] { "{", "PrNa", "}_", "PrVe,1", "" });
            typeof(CreateInstaller.Evaluate.FileName.EvaluateFileName).GetProperty("ProfileVersion", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(formula, "v2.5-beta3");
            Assert.Equal("{Profile}_2.5", formula.Evaluate("user", "computer"));
            Assert.Equal(new[] { "{", "PrNa", "}_", "PrVe,1", "" }, Normalize(formula, "{{{ Profile Name }}}_{ Profile Version, 1 }"));
            Assert.Equal("Invalid value: Nope", Assert.Throws<Exception>(() => Normalize(formula, "{ Nope }")).Message);
            Assert.Equal("Invalid value.", Assert.Throws<Exception>(() => Normalize(formula, "{ Profile Name")).Message);
            Assert.Equal("PrNa has no parameter.", Assert.Throws<Exception>(() => Normalize(formula, "{ Profile Name, 1 }")).Message);
        }

        // The settings file comes back as it was after the test.
        void KeepSettings()
        {
            var settingsFile = Path.Combine(Path.GetDirectoryName(Window.ProfilesFolder), "CreateInstaller.CBCISettings");
            var before = File.Exists(settingsFile) ? File.ReadAllBytes(settingsFile) : null;
            m_Undo.Add(() => { if (before == null) File.Delete(settingsFile); else File.WriteAllBytes(settingsFile, before); });
        }

        // A file to install and the Files module that installs it.
        static InstFiles Files()
        {
            var source = Path.Combine(Folder, "readme.txt");
            File.WriteAllText(source, "bld readme");
            return new InstFiles(new[] { new InstFile(source, new[] { "", "FPDC", "" }, new string[0], InstFile.ErrorMode.Replace, false) });
        }

        // An installed program's file, with a file version of 1.0.0.0.
        static string Product(string name)
        {
            var fileName = Path.Combine(Folder, Path.GetFileNameWithoutExtension(name), name);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installer.exe"), fileName);
            return fileName;
        }

        /// <summary>
        /// Makes the product of the id installed at fileName for this test, or not installed without
        /// a display name; what was there comes back afterwards.
        /// </summary>
        void Installed(string id, string displayName = null, string fileName = null)
        {
            var keyName = @"SOFTWARE\DorreNia\" + id;
            Dictionary<string, object> before = null;
            using (var key = Registry.LocalMachine.OpenSubKey(keyName))
                if (key != null)
                    before = key.GetValueNames().ToDictionary(name => name, name => key.GetValue(name));
            Registry.LocalMachine.DeleteSubKeyTree(keyName, false);
            if (displayName != null)
                Write(keyName, new Dictionary<string, object> { { "DisplayName", displayName }, { "Name", displayName }, { "Category", "Windows,MetaServer" }, { "InstallLocation", fileName }, { "Version", "1.0.0.0" }, { "Targets", "Windows" } });
            m_Undo.Add(() =>
            {
                Registry.LocalMachine.DeleteSubKeyTree(keyName, false);
                if (before != null)
                    Write(keyName, before);
            });
        }

        static void Write(string keyName, Dictionary<string, object> values)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(keyName))
                foreach (var value in values)
                    key.SetValue(value.Key, value.Value);
        }

        /// <summary>
        /// Opens the window on a new profile, as a master user (whose offline folder it needs) or
        /// not, with settings of its own: folders below Folder, the default name formulas, no
        /// signing.
        /// </summary>
        Window Open(string name, string description, string version, bool pack, bool master, params IModule[] modules)
        {
            var profile = new ProfileDefinition(Guid.NewGuid(), name, description, "", false, pack, new[] { "first" }, version, modules, false, false);
            Directory.CreateDirectory(Window.ProfilesFolder);
            using (var writer = new TextSerializer(File.Create(Path.Combine(Window.ProfilesFolder, name + ".CBCIProfile"))))
                profile.Serialize(writer);
            m_Profiles.Add(name);
            var offline = (string)typeof(MainForm).GetField("OfflinePath", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            if (master && !Directory.Exists(offline))
            {
                Directory.CreateDirectory(offline);
                m_Undo.Add(() => Directory.Delete(offline, true));
            }

            var window = new Window();
            Set(window, "m_Settings", new AppSettings { MasterUser = master, BuildFolder = Folder + "/Installers", PublishedFolder = Folder + "/Published" });
            Set(window, "m_ListPublishableOnly", false);
            window.Call("ReloadProfiles", name);
            return window;
        }

        static void Set(Window window, string field, object value)
        {
            typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window.Form, value);
        }

        static T Private<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static string[] FileNames(Window window)
        {
            return InstallerFileNames(window.Field<AppSettings>("m_Settings"), window.Field<ProfileDefinition>("m_ProfileDefinition"));
        }

        static string[] InstallerFileNames(AppSettings settings, ProfileDefinition profile)
        {
            return (string[])typeof(MainForm).GetMethod("InstallerFileNames", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { settings, profile });
        }

        static string[] Normalize(object formula, string text)
        {
            try
            {
                return (string[])typeof(CreateInstaller.Common.EvaluateText).GetMethod("Normalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(formula, new object[] { text });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        static string Base64(string name)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(name));
        }

        static byte[] Resource(string fileName, int id)
        {
            var module = NativeResources.GetModuleHandle(fileName);
            var info = NativeResources.FindResourceEx(module, 10, id, 0);
            var data = new byte[NativeResources.SizeofResource(module, info)];
            Marshal.Copy(NativeResources.LockResource(NativeResources.LoadResource(module, info)), data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// Runs the action and returns what the explorer.exe stand-in was then asked to open.
        /// </summary>
        static string Explored(Action action)
        {
            var before = File.Exists(Log) ? File.ReadAllLines(Log).Length : 0;
            action();
            Window.Pump(() => File.Exists(Log) && File.ReadAllLines(Log).Length > before);
            return File.ReadAllLines(Log)[before];
        }

        /// <summary>
        /// Clicks the control at the point with the mouse messages Mono's window message dispatch
        /// hands on, as it does those of the X server: what a handler throws goes to
        /// Application.ThreadException.
        /// </summary>
        static void Click(Control control, int x, int y)
        {
            var msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            var send = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // WM_MOUSEMOVE, WM_LBUTTONDOWN with the left button down, WM_LBUTTONUP
            foreach (var message in new[] { 0x200, 0x201, 0x202 })
                send.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, message), (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)(y << 16 | x) });
        }

        /// <summary>
        /// Runs the action, closing each message box it shows with its first button; returns
        /// their texts.
        /// </summary>
        static List<string> Answering(Action action)
        {
            var messages = new List<string>();
            EventHandler idle = (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(open => open.Modal && open.Visible);
                if (form?.GetType().Name == "MessageBoxForm")
                {
                    messages.Add(Private<string>(form, "msgbox_text"));
                    Private<Button[]>(form, "buttons")[0].PerformClick();
                }
                else if (form?.GetType() == typeof(Form))
                {
                    messages.Add(string.Join(" ", form.Controls[0].Controls.OfType<Label>().Select(label => label.Text)));
                    form.DialogResult = form.CancelButton.DialogResult;
                }
            };
            Application.Idle += idle;
            try
            {
                action();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return messages;
        }
    }
}
