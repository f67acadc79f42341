using System;
using CI_Build.Modules.InstallFolders;
using CreateInstaller.Modules.InstallFiles;

namespace CreateInstaller.Modules.InstallFolders {
    /// <summary>
    /// Edits the list of folders of an InstFolders module; each folder is set up in InstFolderDialog.
    /// The module changes only when OK is pressed.
    /// </summary>
    public class InstFoldersDialog : InstItemsDialog<InstFolder> {
        //***************************Fields***************************
        private readonly InstFolders m_Module;

        //***************************Constructors***************************
        public InstFoldersDialog(InstFolders module, string profileName, Guid profileId, bool create, string offlineFolder)
            : base(module.Folders, "InstFoldersDialog", "Folders - Setup", "lstFolders", "Source folder") {
            m_Module = module;
        }

        //***************************Methods***************************
        protected override bool Edit(InstFolder folder) {
            using(var dialog = new InstFolderDialog(folder)) {
                return System.Windows.Forms.DialogResult.OK == dialog.ShowDialog();
            }
        }

        protected override InstFolder Copy(InstFolder old) {
            return new InstFolder(old.Source, old.Destination1, old.Destination2, old.Error);
        }

        protected override string Source(InstFolder folder) {
            return folder.Source;
        }

        protected override void Apply(InstFolder[] folders) {
            m_Module.Folders = folders;
        }
    }
}
