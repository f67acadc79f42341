using System;
using System.Collections;
using System.IO;
using CI_Build;
using CI_Build.Common;
using CI_Build.Modules;
using DevExpress.XtraEditors;

namespace CreateInstaller.Dialogs
{
    /// <summary>
    /// Asks for the name of a new, empty profile and saves it in the profiles folder. After OK,
    /// NewProfileId holds its id. Master users may mark it offline.
    /// </summary>
    public class NewProfileDialog : ProfileNameDialog
    {
        private readonly string m_OfflinePath;

        private CheckEdit chkOffline;

        public Guid NewProfileId { get; private set; }

        public NewProfileDialog(bool masterUser, string offlinePath, IEnumerable profiles)
            : base(profiles)
        {
            m_OfflinePath = offlinePath;

            InitializeComponent();

            chkOffline.Visible = masterUser;
        }

        protected override void Accept(string name)
        {
            var profileDefinition = new ProfileDefinition(Guid.NewGuid(), name, string.Empty, string.Empty, chkOffline.Checked, false, new string[0], string.Empty, new IModule[0], true, false);

            // An offline profile takes its module data from the offline folder, so it must
            // exist.
            if (profileDefinition.Offline)
                Utilities.CreateDirectory(m_OfflinePath);

            Save(profileDefinition);

            NewProfileId = profileDefinition.ProfileId;
        }

        /// <summary>
        /// The file the main window reads and saves the named profile in.
        /// </summary>
        internal static string FileName(string name) => new DisplayProfile(new ProfileDefinition(name, null, null)).FileName;

        internal static void Save(ProfileDefinition profileDefinition)
        {
            var fileName = FileName(profileDefinition.Name);
            Utilities.CreateDirectory(Path.GetDirectoryName(fileName));

            using (Stream stream = new FileStream(fileName, FileMode.CreateNew))
            using (TextSerializer writer = new TextSerializer(stream))
            {
                profileDefinition.Serialize(writer);
            }
        }

        private void InitializeComponent()
        {
            chkOffline = new CheckEdit();

            chkOffline.Location = new System.Drawing.Point(76, 38);
            chkOffline.Name = "chkOffline";
            chkOffline.Properties.Caption = "Offline";
            chkOffline.Size = new System.Drawing.Size(200, 19);
            chkOffline.TabIndex = 2;

            InitializeComponent("NewProfileDialog", "New Profile", "Name:", 102, chkOffline);
        }
    }
}
