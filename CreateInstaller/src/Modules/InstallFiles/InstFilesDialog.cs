using System;
using CI_Build.Modules.InstallFiles;

namespace CreateInstaller.Modules.InstallFiles {
    /// <summary>
    /// Edits the list of files of an InstFiles module; each file is set up in InstFileDialog.
    /// The module changes only when OK is pressed.
    /// </summary>
    public class InstFilesDialog : InstItemsDialog<InstFile> {
        //***************************Fields***************************
        private readonly InstFiles m_Module;

        //***************************Constructors***************************
        public InstFilesDialog(InstFiles module, string profileName, Guid profileId, bool create, string offlineFolder)
            : base(module.Files, "InstFilesDialog", "Files - Setup", "lstFiles", "Source file") {
            m_Module = module;
        }

        //***************************Methods***************************
        protected override bool Edit(InstFile file) {
            using(var dialog = new InstFileDialog(file)) {
                return System.Windows.Forms.DialogResult.OK == dialog.ShowDialog();
            }
        }

        protected override InstFile Copy(InstFile old) {
            return new InstFile(old.Source, old.Destination1, old.Destination2, old.Error, old.OdbcDsn);
        }

        protected override string Source(InstFile file) {
            return file.Source;
        }

        protected override void Apply(InstFile[] files) {
            m_Module.Files = files;
        }
    }
}
