/*
 * Describes one connector: its name, ids and product data, plus the version read from its DLL. The
 * DLL's file version is read once, in the constructor, and kept as both a raw and a display form.
 * Connectors sort by name through IComparable.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

#endregion

namespace CreateInstaller.Common
{
    public class ConnectorInfo : IComparable
    {
        #region Variables

        internal readonly string Name;
        internal readonly string Id;
        internal readonly string StringId;
        internal readonly IDictionary<string, string[]> ProductInfos;
        private readonly string m_DllFileName;
        internal readonly string Version;
        internal readonly string DisplayVersion;
        internal readonly string Targets;


        #endregion

        #region Properties

        /// <summary>
        /// The stored file name is joined to the directory that Utilities.GetSpecialName returns
        /// for ExpressConnectorsDirectory. It is recomputed on each access.
        /// </summary>
        internal string DllFileName => Path.Combine(Utilities.GetSpecialName(
                                                        Utilities.SpecialName.ExpressConnectorsDirectory,
                                                        ""),
                                                    m_DllFileName);

        #endregion

        #region Constructor(s)

        internal ConnectorInfo(string name, string id, string stringId,
                               IDictionary<string, string[]> productInfos, string dllFileName)
        {
            Name = name;
            Id = id;
            StringId = stringId;
            ProductInfos = productInfos;
            m_DllFileName = dllFileName;
            // FileVersionInfo.GetVersionInfo throws FileNotFoundException when the DLL is missing,
            // so the DLL must exist before construction.
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(DllFileName);
            Version = fileVersionInfo.FileVersion;
            // Only files whose company is "DorreNia" get the short major.minor(build) form; other
            // files keep the raw file version. A file version that Version cannot parse throws
            // here.
            DisplayVersion = ("DorreNia" == fileVersionInfo.CompanyName) ? new CbVersion(fileVersionInfo.FileVersion).ToString() : fileVersionInfo.FileVersion;
            // Targets is the seventh element of the "CB.Id" entry. A missing key throws
            // KeyNotFoundException, and an array with fewer than seven items throws
            // IndexOutOfRangeException.
            Targets = productInfos["CB.Id"][6];
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Compares the names with a culture-sensitive string comparison. A null obj throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return ToString().CompareTo(obj.ToString());
        }
    }
}
