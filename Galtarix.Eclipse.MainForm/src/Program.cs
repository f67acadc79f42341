namespace Galtarix.Eclipse.MainForm {
	using System;
	using System.Windows.Forms;
	using Galtarix.VRS.UI.Common.Tools;
	using Galtarix.Eclipse.EclipseStorage;
	using Galtarix.Eclipse.EclipseTools;
	using Galtarix.Eclipse.JobsManagement;
	using Galtarix.Eclipse.Toolkit;

	public static class Program {
		/// <summary>
		/// Starts what MainForm.Exit ends, in the reverse order: the log, storage (Standalone),
		/// the thumbnail database, the toolkit with its licence, the shortcut keys, the tools
		/// manager and the settings; then runs the main window.
		/// </summary>
		[STAThread]
		public static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Run();
		}

		/// <summary>
		/// Runs the application until its main window closes.
		/// </summary>
		public static void Run() {
			LogManager.GetInstance().Log("Program", "Starting", LogLevel2.Info);
			Storage.Initialize(AppMode.Standalone);
			GC.KeepAlive(ThumbDbManager.Instance);
			LogManager.GetInstance().Log("Program", "Licence level: " + ToolkitManager.GetLicenseLevel(true), LogLevel2.Info);
			ShortcutKeysManager.GetInstance();
			EclipseToolsManager.GetInstance();
			AppSettingsManager.GetInstance();

			using (MainForm mainForm = new MainForm()) {
				Application.AddMessageFilter(mainForm);
				try {
					Application.Run(mainForm);
				} finally {
					Application.RemoveMessageFilter(mainForm);
				}
			}
		}
	}
}
