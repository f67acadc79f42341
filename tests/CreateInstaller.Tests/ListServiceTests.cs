/*
 * Runs the jobs that sign in to the list service: setup's connection test, loading history,
 * publishing, and direct calls on DorreNiaProductsDb. Each test starts a ListService process over
 * a lists file of its own. Private handlers and static methods are reached by reflection, dialogs
 * are answered with Window.Answer, and message boxes with Message. Registry values and profile
 * files are seeded and removed by disposal or in finally. ListService makes this process accept
 * only its certificate while it runs, and restores the previous check when disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using CI_Build;
using CI_Build.Common;
using CI_Build.Modules;
using CI_Build.Modules.WindowsMetaServer;
using CreateInstaller.Common;
using CreateInstaller.Dialogs;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;

namespace CreateInstaller.Tests
{
    /// <summary>
    /// The jobs that sign in to the hosted list service, against its stand-in (stubs/ListService)
    /// on the site and account that DorreNiaProductsDb.Find has fixed: products.example is this
    /// machine by a hosts entry.
    /// </summary>
    public class ListServiceTests
    {
        /// <summary>
        /// Used as description, and as profile name when SaveProfile gets none.
        /// </summary>
        const string Product = "Searchable PDF";

        [Fact]
        public void SetupsTestSignsInToTheListService()
        {
            // The service runs before the window opens and stops after it closes.
            using (new ListService())
            using (var window = new Window())
            {
                string message = null;
                Window.Answer<SetupDialog>(() => window.Call("btnSetup_Click", null, EventArgs.Empty), setup =>
                {
                    Get<TextEdit>(setup, "txtSpServerAddress").Text = ListService.Site;
                    Get<TextEdit>(setup, "txtSpUserName").Text = ListService.UserName;
                    Get<ComboBoxEdit>(setup, "txtSpPassword").Text = ListService.Password;
                    // Message returns the text of the box btnTest_Click shows.
                    message = Message(() => Click(setup, "btnTest_Click"));
                    // Cancel closes the dialog once the text is read.
                    setup.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal("Connection successful.", message);
            }
        }

        [Fact]
        public void HistoryLoadsThePublishedHistoryOfTheSavedProfilesProduct()
        {
            // Two rows; only the one titled with the product id holds the expected history, two
            // lines separated by an encoded line feed, so the "other" row must be passed over.
            var lists = "<Lists xmlns:z='#RowsetSchema'><List Name='{1}' Title='Product Versions' BaseType='0'><Fields>"
                + "<Field Name='Title' DisplayName='Titel' Type='Text' /><Field Name='History' DisplayName='Version History' Type='Note' /></Fields>"
                + "<z:row ows_ID='1' ows_Title='other' ows_History='1.0 other' /><z:row ows_ID='2' ows_Title='" + WinMetaServerSearchablePdf.ApplicationId + "' ows_History='2.0 second&#xA;1.0 first' /></List></Lists>";
            // Saved before the window opens, so the window lists it at start.
            SaveProfile("lists History");
            try
            {
                // The product is seeded before the service and window start and removed after
                // them.
                using (SeedProduct())
                using (new ListService(lists))
                using (var window = new Window())
                {
                    var profiles = window.Field<ComboBoxEdit>("lstProfile");
                    // Selects the profile by its shown name; IndexOf gives -1 when it is not
                    // listed.
                    profiles.SelectedIndex = profiles.Properties.Items.Cast<object>().Select(item => item.ToString()).ToList().IndexOf("lists History");
                    string message = "", history = null;
                    Window.Answer<HistoryDialog>(() => window.Call("btnHistory_Click", null, EventArgs.Empty), dialog =>
                    {
                        message = Message(() => Click(dialog, "btnLoad_Click"));
                        history = Get<MemoEdit>(dialog, "txtHistory").Text;
                        dialog.DialogResult = DialogResult.Cancel;
                    });
                    // Null means Load showed no message box.
                    Assert.Null(message);
                    Assert.Equal("2.0 second\r\n1.0 first", history);
                }
            }
            finally
            {
                // In finally, so the profile is deleted even when an assert fails.
                Window.DeleteProfile("lists History");
            }
        }

        [Fact]
        public void PublishWritesTheProductsVersionIntoTheList()
        {
            // Two unique temp paths, the second ending "_Base.exe".
            var installers = new[] {"lists-" + Guid.NewGuid() + ".exe", "lists-" + Guid.NewGuid() + "_Base.exe"}.Select(name => Path.Combine(Path.GetTempPath(), name)).ToArray();
            var settings = new AppSettings {FtpAddress = "127.0.0.1", FtpPort = 10021, FtpUserName = "citest", FtpPassword = "citest-pw", FtpFolder = "/installers", SpAddress = ListService.Site, SpUserName = ListService.UserName, SpPassword = ListService.Password};
            using (SeedProduct())
            using (var service = new ListService())
            {
                try
                {
                    foreach (var installer in installers)
                        File.WriteAllText(installer, "installer");
                    // NoWait ignores progress; the profile passed in is not saved to disk.
                    Call("CreateInstaller.Publish", "PublishProduct", new NoWait(), settings, SaveProfile(null), installers);

                    // The product row is found by its id in the service's current lists file.
                    var row = (XmlElement)service.Lists().SelectSingleNode("//*[@ows_Title='" + WinMetaServerSearchablePdf.ApplicationId + "']");
                    Assert.Equal("2.0", row.GetAttribute("ows_Version"));
                    // Each installer's file name after the download base, joined by CR LF.
                    Assert.Equal(string.Join("\r\n", installers.Select(installer => "http://www.dorrenia.com/downloads/" + Path.GetFileName(installer))), row.GetAttribute("ows_Installers"));
                    // _x0020_ encodes the space of the "Version History" field name.
                    Assert.Equal("2.0 second\r\n1.0 first", row.GetAttribute("ows_Version_x0020_History"));
                }
                finally
                {
                    foreach (var installer in installers)
                    {
                        File.Delete(installer);
                        // Removes the uploaded copy from the FTP folder as well.
                        File.Delete("/srv/ci-ftp/installers/" + Path.GetFileName(installer));
                    }
                }
            }
        }

        [Fact]
        public void TheServiceRefusesAWrongPasswordAndAListItDoesNotHold()
        {
            using (new ListService())
            {
                // ThrowsAny accepts any exception type and checks only its message.
                var refused = Assert.ThrowsAny<Exception>(() => Call("CreateInstaller.Database.DorreNiaProductsDb", "Connect", new Uri(ListService.Site), ListService.UserName, "wrong"));
                Assert.Equal("Invalid user name or password.", refused.Message);
                // Find on a list the service does not hold.
                var missing = Assert.ThrowsAny<Exception>(() => Call("CreateInstaller.Database.DorreNiaProductsDb", "Find", "Product Names", new[] {"Titel"}, "", ""));
                Assert.Equal("List not found: Product Names", missing.Message);
            }
        }

        /// <summary>
        /// A profile of the Searchable PDF product with a two-line history, saved when named.
        /// </summary>
        static ProfileDefinition SaveProfile(string name)
        {
            // History newest first, version "2.0", and the module the registry seed below
            // describes.
            var profile = new ProfileDefinition(Guid.NewGuid(), name ?? Product, Product, "", false, false, new[] {"2.0 second", "1.0 first"}, "2.0", new IModule[] {new WinMetaServerSearchablePdf()}, true, false);
            // Without a name the profile is only returned, never written.
            if (name == null)
                return profile;
            Directory.CreateDirectory(Window.ProfilesFolder);
            using (var writer = new TextSerializer(File.Create(Path.Combine(Window.ProfilesFolder, name + ".CBCIProfile"))))
                profile.Serialize(writer);
            return profile;
        }

        /// <summary>
        /// Installs the Searchable PDF product in the registry, as far as its product info reads it,
        /// until disposed.
        /// </summary>
        static IDisposable SeedProduct()
        {
            var path = @"SOFTWARE\DorreNia\" + WinMetaServerSearchablePdf.ApplicationId;
            using (var key = Registry.LocalMachine.CreateSubKey(path))
            {
                key.SetValue("DisplayName", WinMetaServerSearchablePdf.DisplayName);
                key.SetValue("Name", "SearchablePdf");
                key.SetValue("Category", "Tools");
                // The location need not exist; only the registry values are read.
                key.SetValue("InstallLocation", "/nonexistent/SearchablePdf.exe");
                key.SetValue("Version", "2.0");
                key.SetValue("Targets", "Express");
            }
            // DeleteSubKeyTree without false throws when the key is gone.
            return new Cleanup(() => Registry.LocalMachine.DeleteSubKeyTree(path));
        }

        /// <summary>
        /// Runs action and answers the first message box it opens, returning the message, or null
        /// when none opened.
        /// </summary>
        static string Message(Action action)
        {
            // Forms open before the action are recorded, so only a box it opens counts.
            var open = Application.OpenForms.Cast<Form>().ToList();
            string message = null;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible && !open.Contains(form));
                if (box == null) return;
                // Unhooks on the first box, so later boxes are left alone.
                Application.Idle -= idle;
                // Uses the non-public UIAMessage property when the form type has one, else the
                // form's title.
                message = (string) box.GetType().GetProperty("UIAMessage", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) ?? box.Text;
                box.DialogResult = DialogResult.Cancel;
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
            return message;
        }

        /// <summary>
        /// Reads a non-public instance field of the form's runtime type.
        /// </summary>
        static T Get<T>(Form form, string field) => (T) form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>
        /// Calls the handler with a null sender and empty arguments.
        /// </summary>
        static void Click(Form form, string handler) => form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] {null, EventArgs.Empty});

        static object Call(string type, string method, params object[] arguments)
        {
            try
            {
                // Picks the non-public static method by name and argument count; Single throws
                // when none or several match.
                return typeof(MainForm).Assembly.GetType(type).GetMethods(BindingFlags.Static | BindingFlags.NonPublic).Single(m => m.Name == method && m.GetParameters().Length == arguments.Length).Invoke(null, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the inner exception, so asserts see its own message.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Wait dialog that ignores progress and closing, so publishing runs without UI.
        /// </summary>
        class NoWait : IWaitDialog
        {
            public string Progress { set { } }
            public int ProgressPercentage { set { } }
            public void Close() { }
        }

        /// <summary>
        /// Runs its action once on Dispose.
        /// </summary>
        class Cleanup : IDisposable
        {
            readonly Action m_Action;
            public Cleanup(Action action) => m_Action = action;
            public void Dispose() => m_Action();
        }
    }

    /// <summary>
    /// The list service stand-in, started from the build output over a lists file of its own
    /// (created with its default lists when none is given), and trusted by this process alone.
    /// </summary>
    public sealed class ListService : IDisposable
    {
        /// <summary>
        /// Address, user and password given to the process at start and typed into dialogs.
        /// </summary>
        public const string Site = "https://products.example/";
        public const string UserName = "demo@products.example";
        public const string Password = "<password>";

        /// <summary>
        /// A unique lists file per instance, so services never share data.
        /// </summary>
        readonly string m_FileName = Path.Combine(Path.GetTempPath(), "lists-" + Guid.NewGuid() + ".xml");
        /// <summary>
        /// The callback in force at construction, restored by Dispose.
        /// </summary>
        readonly RemoteCertificateValidationCallback m_Validation = ServicePointManager.ServerCertificateValidationCallback;
        readonly Process m_Process;

        public ListService(string lists = null)
        {
            if (lists != null)
                File.WriteAllText(m_FileName, lists);
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var certificate = new X509Certificate2(Path.Combine(folder, "ListService.cer")).GetCertHashString();
            // Accepts only a server certificate whose hash equals that of ListService.cer.
            ServicePointManager.ServerCertificateValidationCallback = (sender, remote, chain, errors) => remote.GetCertHashString() == certificate;
            // Runs ListService.exe under mono from the build output with the site, lists file,
            // user and password.
            m_Process = Process.Start(new ProcessStartInfo("mono", $"ListService.exe {Site} \"{m_FileName}\" {UserName} \"{Password}\"") {WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true});
            // The first output line must start with "Listening"; ReadLine gives null when the
            // process ends first.
            if (m_Process.StandardOutput.ReadLine()?.StartsWith("Listening") != true)
            {
                // A failing constructor gets no using disposal, so the process, file and callback
                // are cleaned up here before throwing.
                Dispose();
                throw new Exception("The list service did not start.");
            }
        }

        public XmlDocument Lists()
        {
            var document = new XmlDocument();
            // Reads the file anew each call, so it shows what the service has written since.
            document.Load(m_FileName);
            return document;
        }

        public void Dispose()
        {
            // Kills only a running process, then waits for it to end before releasing it.
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.WaitForExit();
            m_Process.Dispose();
            // File.Delete does nothing when the file was never created.
            File.Delete(m_FileName);
            ServicePointManager.ServerCertificateValidationCallback = m_Validation;
        }
    }
}
