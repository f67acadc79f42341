/*
 * Starts the application. It parses switches, then waits for or refuses a second running instance.
 * When it runs from its installed folder, it copies that folder to a temp directory and relaunches
 * from there with /w, then returns. Otherwise it sets up visual styles and the skin, shows the
 * message of any unhandled UI-thread exception, and runs MainForm with the online and restart
 * flags.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CI_Build.Common;
using DevExpress.Skins;
using DevExpress.XtraEditors;

namespace CreateInstaller
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			bool online = true;

			bool restart = false;
			bool wait = false;
			bool debug = false;

			// Switches are matched case-insensitively, and unknown ones are ignored.
			foreach (var arg in args)
				switch (arg.ToLower())
				{
					case "/k":
						online = false;
						break;

					case "/debug":
						debug = true;
						break;

					case "/r":
						restart = true;
						break;

					case "/w":
						wait = true;
						break;
				}

			// The count includes this process, so more than one means another copy is running.
			// With /w it checks up to 20 times at 500 ms, about 10 s; with /r it checks 5 times at
			// 4 s. Either way it carries on once the loop ends, even if the other copy is still
			// running.
			for (int i = 0; i < (wait ? 20 : 5) && 1 < System.Diagnostics.Process.GetProcessesByName("CreateInstaller").Length; ++i)
			{
				if (wait)
					System.Threading.Thread.Sleep(500);
				else if (restart)
					System.Threading.Thread.Sleep(4000);
				else
				{
					XtraMessageBox.Show("Another instance of Create Installer is already running.", "Create Installer");

					return;
				}
			}

			// Throws if the assembly has no GuidAttribute, because index 0 is read unchecked.
			var instanceGuid = new Guid(((GuidAttribute)typeof(Program).Assembly.GetCustomAttributes(typeof(GuidAttribute), true)[0]).Value);
			var createInstallerLocation = Utilities.RegistryValue("SOFTWARE\\DorreNia\\" + instanceGuid.ToString(), "InstallLocation");

			if (!debug && !string.IsNullOrEmpty(createInstallerLocation))
			{
				var installedLocation = Path.GetDirectoryName(createInstallerLocation);

				// A copy started from the temp folder no longer matches the installed location, so
				// the relaunch does not repeat. The added /w makes it wait for this process to
				// exit.
				if (string.Compare(Application.StartupPath, installedLocation, true) == 0)
				{
					var startupPath = Path.Combine(Path.GetTempPath(), instanceGuid.ToString());

					// The old temp copy is deleted first so stale files from an earlier run are
					// not kept.
					Utilities.DeleteDirectory(startupPath);
					Utilities.CopyDirectory(installedLocation, startupPath, null, true);

					var process = new System.Diagnostics.Process()
					{
						StartInfo =
						{
							WorkingDirectory = startupPath,
							FileName = Path.Combine(@".\", Path.GetFileName(createInstallerLocation)),
							Arguments = string.Join(" ", args) + " /w"
						}
					};
					process.Start();

					return;
				}
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			SkinManager.EnableFormSkins();
			DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Office 2013");

			// An exception thrown out of a window's handler, such as Explore's "... is not installed
			// on your system.", has its message shown and the program goes on, as .NET does with its
			// own dialog; Mono, without a handler, ends the program.
			Application.ThreadException += (sender, e) => XtraMessageBox.Show(e.Exception.Message, "Create Installer");

			Application.Run(new MainForm(online, restart));
		}
	}
}
