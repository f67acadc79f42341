#region Using Directives

using System;

#endregion

namespace CreateInstaller.Common
{
    internal class CbVersion
    {
        #region Variables

        internal readonly Version Version;

        #endregion

        #region Constructor(s)

        internal CbVersion(Version version)
        {

            Version = version;
        }

        internal CbVersion(string version)
        {
            // System.Version parsing throws when the string is not a valid version, so a bad
            // string fails here in the constructor.
            Version = new Version(version);
        }

        #endregion

        #region Methods



        override public string ToString()
        {
            // When only major and minor are set, Build is -1, so "4.2" prints as "4.2(-1)".
            return $"{Version.Major}.{Version.Minor}({Version.Build})";
        }

        #endregion
    }
}
