/*
 * Lets a user set up the install-folders module in a modal dialog. Setup edits the module it is
 * given and reports whether the user confirmed.
 */
using System;
using CI_Build.Modules;
using CI_Build.Modules.InstallFolders;

namespace CreateInstaller.Modules.InstallFolders {
	public class InstFoldersUI : IModuleUI {
		//***************************Properties***************************
		public Guid ModuleTypeId {
			get {
				return new InstFolders().TypeId;
			}
		}

		//***************************Constructors***************************
		//No constructors

		//***************************Methods***************************
		public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module) {
			// The module must be an InstFolders or the cast throws. The result is true only when
			// the dialog closes with OK, and the dialog is disposed either way.
			using(var dialog = new InstFoldersDialog((InstFolders)module, profileName, profileId, create, offlineFolder)) {
				return System.Windows.Forms.DialogResult.OK == dialog.ShowDialog();
			}
		}

        //---------------------------------------------------------------------

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module) {
		}
	}
}
