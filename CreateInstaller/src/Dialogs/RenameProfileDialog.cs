using System;
using System.Collections;
using System.IO;
using CI_Build;
using CI_Build.Common;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Asks for a new profile name and saves the profile under it, keeping its id. The caller
    /// removes the files kept under the old name.
    /// </summary>
    public class RenameProfileDialog : ProfileNameDialog
    {
        private readonly string m_OldName;

        public RenameProfileDialog(string oldName, IEnumerable profiles)
            : base(profiles)
        {
            m_OldName = oldName;

            InitializeComponent("RenameProfileDialog", "Rename Profile", "New name:", 80);

            txtName.Text = oldName;
        }

        protected override void Accept(string name)
        {
            var oldFileName = NewProfileDialog.FileName(m_OldName);
            var old = TextDeserializer.FromFile<ProfileDefinition>(oldFileName);

            NewProfileDialog.Save(new ProfileDefinition(old.ProfileId, name, old.Description, string.Empty, old.Offline, old.Pack, old.History, old.Version, old.Modules, old.IncludeUninstaller, old.DemoFiles));

            // The download link belongs to the profile, so it follows the new name.
            var oldLinkInfo = Path.ChangeExtension(oldFileName, ".CBCILinkInfo");
            if (File.Exists(oldLinkInfo))
                File.Move(oldLinkInfo, Path.ChangeExtension(NewProfileDialog.FileName(name), ".CBCILinkInfo"));
        }
    }
}
