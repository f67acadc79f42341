using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using CI_Build;
using CI_Build.Common;
using CI_Build.Modules;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CreateInstaller.Tests
{
    /// <summary>
    /// The main window as the program opens it (offline, from the build folder), over the profiles
    /// folder that the program reads, with helpers to reach its controls and answer its dialogs.
    /// </summary>
    public sealed class Window : IDisposable
    {
        public static readonly string ProfilesFolder = Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ApplicationData, "CreateInstaller"), "Profiles");
        public readonly MainForm Form;

        public Window()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Form = new MainForm(false, false);
            Form.Show();
            Pump(() => Field<Timer>("timerLoad").Enabled == false);
        }

        public void Dispose()
        {
            Form.Dispose();
        }

        public static ProfileDefinition SaveProfile(string name, params IModule[] modules)
        {
            var profile = new ProfileDefinition(Guid.NewGuid(), name, name + " description", "", false, false, new[] {"1.0 first"}, "1.0", modules, true, false);
            Directory.CreateDirectory(ProfilesFolder);
            using (var writer = new TextSerializer(File.Create(Path.Combine(ProfilesFolder, name + ".CBCIProfile"))))
                profile.Serialize(writer);
            return profile;
        }

        public static void DeleteProfile(string name)
        {
            File.Delete(Path.Combine(ProfilesFolder, name + ".CBCIProfile"));
        }

        public T Field<T>(string name)
        {
            return (T) typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public object Call(string method, params object[] arguments)
        {
            try
            {
                return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Processes window messages until the condition holds, failing after ten seconds.
        /// </summary>
        public static void Pump(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "The window did not get there in time.");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Answers the next modal form of type T that opens while action runs. Where the answer
        /// fails, the form is closed and the failure thrown once action returns: thrown through
        /// the form's message loop, it left that loop behind, and a later test's window waited for
        /// ever. A modal form still open after a minute, T or one not expected, is closed and the
        /// test fails.
        /// </summary>
        public static void Answer<T>(Action action, Action<T> answer) where T : Form
        {
            Exception failure = null;
            var answered = false;
            var watch = Stopwatch.StartNew();
            EventHandler idle = (sender, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (open != null && watch.Elapsed > TimeSpan.FromMinutes(1))
                {
                    failure = failure ?? new TimeoutException("A window still open after a minute, answering " + typeof(T).Name + ": " + open.Text);
                    open.Dispose();
                }
                var form = answered ? null : Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                answered = true;
                try
                {
                    answer(form);
                }
                catch (Exception exception)
                {
                    failure = exception;
                    form.Dispose();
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
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }
    }
}
