// Stand-in for the release host: the other capture product whose export connectors, a setup
// script and a release script reached through COM by their ProgIDs, release the batches Eclipse
// exports. This host knows one connector (KCECReleaseHost.inf); its release script writes what it
// receives (documents, index values, image files) to a folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace KCECReleaseHost
{
    /// <summary>
    /// Creates the scripts of the host's connector from their ProgIDs; any other ProgID names no
    /// script here and gives null, as a COM server that is not installed would.
    /// </summary>
    public static class ScriptHost
    {
        public const string SetupProgID = "KCECReleaseHost.Setup";
        public const string ReleaseProgID = "KCECReleaseHost.Release";

        /// <summary>
        /// The setup's custom property naming the folder released documents are written to.
        /// </summary>
        public const string FolderProperty = "ReleaseFolder";

        /// <summary>
        /// The environment variable naming the release folder for jobs whose setup names none.
        /// </summary>
        public const string FolderVariable = "KCEC_RELEASE_FOLDER";

        public static SetupScript CreateSetupScript(string progID)
        {
            return progID == SetupProgID ? new SetupScript() : null;
        }

        public static ReleaseScript CreateReleaseScript(string progID)
        {
            return progID == ReleaseProgID ? new ReleaseScript() : null;
        }

        /// <summary>
        /// The folder named by the setup's FolderProperty, else by the KCEC_RELEASE_FOLDER
        /// environment variable, else "KCEC Release" in the user's documents.
        /// </summary>
        public static string GetReleaseFolder(IDictionary<string, string> customProperties)
        {
            string folder;
            if (customProperties.TryGetValue(FolderProperty, out folder) && !string.IsNullOrEmpty(folder))
            {
                return folder;
            }
            folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (!string.IsNullOrEmpty(folder))
            {
                return folder;
            }
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "KCEC Release");
        }
    }

    /// <summary>
    /// What the host's setup script reads and sets for one batch class (job).
    /// </summary>
    public interface ISetupData
    {
        string BatchClassName { get; }

        IDictionary<string, string> CustomProperties { get; }

        bool SkipFirstPage { get; set; }

        /// <summary>
        /// Keeps what the setup script set.
        /// </summary>
        void Apply();
    }

    /// <summary>
    /// The document the host's release script releases next.
    /// </summary>
    public interface IReleaseData
    {
        string BatchClassName { get; }

        string BatchName { get; }

        int DocumentNumber { get; }

        IDictionary<string, string> CustomProperties { get; }

        /// <summary>
        /// Index field names and values, in field order.
        /// </summary>
        IList<KeyValuePair<string, string>> IndexValues { get; }

        IList<string> ImageFiles { get; }
    }
}
