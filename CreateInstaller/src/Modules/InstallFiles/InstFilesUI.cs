/*
 * Links the install-files module to a settings dialog: it reports the module's type id and shows
 * the dialog, returning whether the user confirmed.
 */
using System;
using CI_Build.Modules;
using CI_Build.Modules.InstallFiles;

namespace CreateInstaller.Modules.InstallFiles {
	public class InstFilesUI : IModuleUI {
		//***************************Properties***************************
		public Guid ModuleTypeId {
			get {
				// A new InstFiles is created on each read only to get its type id.
				return new InstFiles().TypeId;
			}
		}

		//***************************Constructors***************************
		//No constructors

		//***************************Methods***************************
		public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module) {
			// The module must be an InstFiles or the cast throws; the dialog is disposed once it
			// closes.
			using(var dialog = new InstFilesDialog((InstFiles)module, profileName, profileId, create, offlineFolder)) {
				return System.Windows.Forms.DialogResult.OK == dialog.ShowDialog();
			}
		}

        //---------------------------------------------------------------------

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module) {
		}
	}
}
