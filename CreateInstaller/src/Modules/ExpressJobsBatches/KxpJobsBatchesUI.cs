using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using CI_Build.Common;
using CI_Build.Common.Exceptions;
using CI_Build.Modules;
using CI_Build.Modules.ExpressJobsBatches;

namespace CreateInstaller.Modules.ExpressJobsBatches {
    /// <summary>
    ///  'User interface' class for module.
    ///  
    ///  The Modules.xml has an attribute 'ui' that indicates the name of this class.  If this attribute
    ///  is present, create_installer will load the assembly from the project folder and call methods in
    ///  this class to perform all UI interaction.  If this attribute is omitted then this class will not
    ///  be used.
    ///  
    ///  This cannot be used to implement any behavior, only user interface.
    /// </summary>
    public class KxpJobsBatchesUI : IModuleUI {

        public Guid ModuleTypeId {
            get {
                // Builds a throwaway module instance just to read its type id.
                return new KxpJobsBatches().TypeId;
            }
        }

        /// <summary>
        /// Called from menu CI5 - Create Installer | Modify project settings | Modify Modules | Configure.
        /// 
        /// After the module is selected it is added to the project file.  All modifications 
        /// (configurations) to the module are made by calling this interface.
        /// 
        /// The UI class should be written in such a way that it can read an existing configuration,
        /// make changes and then write it out again using module.Configure().
        /// The ProjectFile will contain zero or more copies of the Module node(s) in xml.
        /// </summary>
        public bool Setup(string profileName, Guid profileId, bool create, string offlineFolder, IModule module) {
            // An empty or null version string is taken to mean the product is not installed, and
            // setup stops before any dialog is shown.
            if (String.IsNullOrEmpty(Utilities.ExpressVersion())) {
                throw new NoMoreException(@"Galtarix Express is not installed on your system.");
            }

            // The running-process check applies only when an offline folder is given, since only
            // offline installers copy job and batch folders out of the database.
            if (!String.IsNullOrEmpty(offlineFolder) && Process.GetProcessesByName("GaltarixExpress").Length > 0) {
                throw new NoMoreException("Please close Galtarix Express and try again.");
            }

            using (KxpJobsBatchesDialog dialog = new KxpJobsBatchesDialog((KxpJobsBatches)module, profileName, profileId, create, offlineFolder)) {
                // Only an OK result counts as a completed configuration; closing or cancelling the
                // dialog returns false.
                return DialogResult.OK == dialog.ShowDialog();
            }
        }

        public void MakeOffline(string expressBin, string expressDb, string offlineFolder, IModule module) {
            KxpJobsBatches jobsBatches = (KxpJobsBatches)module;

            // BatchNames and JobNames are parallel arrays: entry index pairs a job with one of its
            // batches, or with an empty batch name to mean the job itself. JobNames must be at
            // least as long as BatchNames.
            for (int index = 0; index < jobsBatches.BatchNames.Length; index++) {
                string job = jobsBatches.JobNames[index];
                string batch = jobsBatches.BatchNames[index];

                if (String.IsNullOrEmpty(batch)) {
                    // This is a job
                    string src = Path.Combine(Path.Combine(expressDb, "Jobs"), job);
                    string dst = Path.Combine(Path.Combine(offlineFolder, "Jobs"), job);
                    // An existing destination folder is left untouched, so running this again
                    // never overwrites a job already copied; a source folder that no longer exists
                    // is skipped without error.
                    if (!Directory.Exists(dst) && Directory.Exists(src)) {
                        Utilities.CopyDirectory(src, dst, null, true);
                    }

                } else {
                    // This is a batch
                    string src = Path.Combine(Path.Combine(Path.Combine(expressDb, "Batches"), job), batch);
                    // Batches are stored under their job's folder, so the batch path is
                    // Batches\job\batch in both the database and the offline folder.
                    string dst = Path.Combine(Path.Combine(Path.Combine(offlineFolder, "Batches"), job), batch);
                    if (!Directory.Exists(dst) && Directory.Exists(src)) {
                        Utilities.CopyDirectory(src, dst, null, true);
                    }
                }
            }

        }
    }
}
