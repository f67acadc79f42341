using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Xunit;

namespace Eclipse.Tests
{
    /// <summary>
    /// The program started as a user starts it (mono Galtarix.Eclipse.MainForm.exe with switches),
    /// on the tests' jobs and settings, seen and closed through its window.
    /// </summary>
    public class ProgramTests
    {
        static ProgramTests()
        {
            foreach (string job in new[] { "Alpha", "Beta", "Gamma" })
            {
                if (!Eclipse.Jobs.JobExists(job))
                    Eclipse.Jobs.NewJob(job);
            }
            Eclipse.Jobs.CloseJob();
        }

        [Fact]
        public void JobSwitchOpensTheJobAndTheNextStartOpensItFromTheSettings()
        {
            using (var program = Start("/job=beta"))
            {
                WaitForWindow(program, "Eclipse - Beta");
                Close(program);
            }
            Assert.Contains("<Setting Name=\"LastJobUsed\">Beta</Setting>", File.ReadAllText(SettingsFile));

            using (var program = Start())
            {
                WaitForWindow(program, "Eclipse - Beta");
                Close(program);
            }
            Assert.Contains("All managers exited successfully", File.ReadAllText(Path.Combine(AppSettingsManager.DefaultAppDataPath, "Eclipse.log")));
        }

        [Fact]
        public void DuplicateJobSwitchIsRefusedAndTheLastJobOpens()
        {
            AppSettingsManager.GetInstance().LastJobUsed = "Gamma";
            AppSettingsManager.GetInstance().SaveSettings();

            using (var program = Start("/job=alpha", "/job=beta"))
            {
                Answer(program, "Galtarix Eclipse", "Return");
                WaitForWindow(program, "Eclipse - Gamma");
                Close(program);
            }
        }

        [Fact]
        public void JobSwitchOpensTheJobOfExactlyThatNameBeforeOneNamedSoInAnotherCase()
        {
            // Such a pair was made before a name taken in another case was refused.
            string copy = Path.Combine(Storage.StorageInfo.JobsPath, "GAMMA");
            Directory.CreateDirectory(copy);
            foreach (string file in Directory.GetFiles(Path.Combine(Storage.StorageInfo.JobsPath, "Gamma")))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)), true);
            foreach (string name in new[] { "Gamma", "GAMMA" })
            {
                using (var program = Start("/job=" + name))
                {
                    WaitForWindow(program, "Eclipse - " + name);
                    Close(program);
                }
                Assert.Contains("<Setting Name=\"LastJobUsed\">" + name + "</Setting>", File.ReadAllText(SettingsFile));
            }
        }

        [Fact]
        public void AJobWhoseBatchWasLeftOnALaterPageOpens()
        {
            // More pages than the thumbnails hold before they are first laid out.
            Eclipse.NewJobWithPages("Delta", 20);
            Eclipse.Jobs.SetCurrentPage(20);
            Eclipse.Jobs.CloseJob();
            using (var program = Start("/job=delta"))
            {
                WaitForWindow(program, "Eclipse - Delta");
                Close(program);
            }
        }

        [Fact]
        public void AnArrowKeyInTheThumbnailsMovesOnePage()
        {
            Eclipse.NewJobWithPages("Epsilon", 3);
            Eclipse.Jobs.CloseJob();
            using (var program = Start("/job=epsilon"))
            {
                string window = WaitForWindow(program, "Eclipse - Epsilon");
                // A dialog first, opened and cancelled: the arrows still move the thumbnails after it.
                Press(window, "ctrl+o");
                Answer(program, "Open Job", "Escape");
                // The first thumbnail, below the ribbon and right of the batches.
                Xdotool("mousemove --window " + window + " 300 360 click 1");
                Press(window, "Right");
                Close(program);
            }
            Eclipse.Jobs.OpenJob("Epsilon");
            Assert.Equal(2, Eclipse.Jobs.CurrentPageNumber);
            Eclipse.Jobs.CloseJob();
        }

        private static string SettingsFile
        {
            get { return Path.Combine(AppSettingsManager.DefaultAppDataPath, "Settings.xml"); }
        }

        private static Process Start(params string[] args)
        {
            var start = new ProcessStartInfo("mono", "Galtarix.Eclipse.MainForm.exe " + string.Join(" ", args))
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false
            };
            return Process.Start(start);
        }

        /// <summary>
        /// Waits until a window of the program has the title, and gives the window.
        /// </summary>
        private static string WaitForWindow(Process program, string title)
        {
            for (int i = 0; i < 120; i++)
            {
                string window = Xdotool("search --onlyvisible --name \"^" + title + "$\"").Trim();
                if (window.Length > 0)
                    return window.Split('\n')[0];
                Assert.False(program.HasExited, "The program ended before its window showed " + title);
                Thread.Sleep(500);
            }
            program.Kill();
            Assert.Fail("No window showed " + title);
            return null;
        }

        /// <summary>
        /// Waits for the program's box of the title and presses the key in it until it is gone: a
        /// key pressed before the box takes keys is lost, so it is pressed again every three seconds.
        /// </summary>
        private static void Answer(Process program, string title, string key)
        {
            string box = WaitForWindow(program, title);
            for (int i = 0; Xdotool("search --onlyvisible --name \"^" + title + "$\"").Trim().Length > 0; i++)
            {
                if (i == 30)
                {
                    program.Kill();
                    Assert.Fail("The box " + title + " stayed after five presses of " + key);
                }
                if (i % 6 == 0)
                    Press(box, key);
                Thread.Sleep(500);
            }
        }

        private static void Press(string window, string keys)
        {
            Xdotool("windowfocus --sync " + window);
            Xdotool("key " + keys);
        }

        /// <summary>
        /// Closes the program with its exit key (Ctrl+F4) and waits until it has ended.
        /// </summary>
        private static void Close(Process program)
        {
            Press(Xdotool("search --onlyvisible --name \"^Eclipse\"").Trim().Split('\n')[0], "ctrl+F4");
            if (!program.WaitForExit(60000))
            {
                program.Kill();
                Assert.Fail("The program did not end");
            }
            Assert.Equal(0, program.ExitCode);
        }

        private static string Xdotool(string arguments)
        {
            var start = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var xdotool = Process.Start(start))
            {
                if (!xdotool.WaitForExit(10000))
                {
                    xdotool.Kill();
                    Assert.Fail("xdotool " + arguments + " did not end");
                }
                return xdotool.StandardOutput.ReadToEnd();
            }
        }
    }
}
