/*
 * Records the file versions of Installer.exe, Clean.exe and Uninstaller.exe so that two builds can
 * be compared. The profile build saves it as a versioned record next to the saved build settings.
 */
using System;
using System.Diagnostics;
using System.Linq;
using CI_Build.Common;

namespace CI_Build
{
    public class BuildHeader
    {
        internal string[] Versions;

        /// <summary>
        /// Returns true only when both arrays hold the same version strings in the same order.
        /// </summary>
        public bool Equals(BuildHeader buildHeader)
        {
            return Versions.SequenceEqual(buildHeader.Versions);
        }

        /// <summary>
        /// Reads each executable's FileVersion from the current working directory, so the result
        /// depends on where the process runs. Versions keeps the order of baseNames.
        /// </summary>
        public BuildHeader()
        {
            string[] baseNames = {"Installer.exe", "Clean.exe", "Uninstaller.exe"};
            Versions = new string[baseNames.Length];
            for (int i = 0; i < baseNames.Length; i++)
            {
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(".\\" + baseNames[i]);
                Versions[i] = version.FileVersion;
            }
        }

        public BuildHeader(string[] versions)
        {
            Versions = versions;
        }

        public static BuildHeader Deserialize(TextDeserializer reader)
        {
            switch (reader.ReadInt32())
            {
                case 0: // First published version
                    return new BuildHeader(reader.ReadArrayString());
                default:
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        /// <summary>
        /// Writes format 0, which is the only format Deserialize accepts.
        /// </summary>
        internal void Serialize(TextSerializer writer)
        {
            writer.Write(0);
            writer.Write(Versions);
        }

        public override string ToString()
        {
            return string.Join(", ", Versions);
        }
    }
}
