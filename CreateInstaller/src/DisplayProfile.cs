/*
 * Copies a ProfileDefinition's id, name and offline flag for display and builds the profile's file
 * path, Profiles\<Name>.CBCIProfile under the CreateInstaller application data folder.
 */
using System;
using System.IO;
using CI_Build;
using CI_Build.Common;

namespace CreateInstaller
{
    class DisplayProfile
    {
        internal Guid ProfileId { get; }
        internal string Name { get; }
        internal bool Offline { get; }
        internal DisplayProfile(ProfileDefinition profileDefinition)
        {
            ProfileId = profileDefinition.ProfileId;
            Name = profileDefinition.Name;
            Offline = profileDefinition.Offline;
        }
        public override string ToString()
        {
            // For example, an offline profile named Test shows as "Test (Offline)".
            return Name + (Offline ? " (Offline)" : "");
        }
        public string FileName => Path.Combine(Path.Combine(Utilities.GetSpecialName(Utilities.SpecialName.ApplicationData, "CreateInstaller"), "Profiles"), Name + ".CBCIProfile");
    }
}
