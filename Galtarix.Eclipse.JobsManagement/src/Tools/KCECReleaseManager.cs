using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.KCEC.Adapter;
using KCECReleaseHost;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// The release script of jobs that export through a registered connector of the release host:
    /// hands each document of the batch (its number, index values and page images) to the
    /// connector's release script, with the connector setup kept with the job.
    /// </summary>
    public class KCECReleaseManager : IReleaseScript
    {
        private static readonly Guid s_Id = new Guid("{5D1C6B0E-8F0A-4E5B-9C57-2B8E4A1F3C60}");

        /// <summary>
        /// The connector setup's settings, as ReleaseSetupDataAdapter serializes them.
        /// </summary>
        private string m_Settings = string.Empty;

        public Guid Id
        {
            get { return s_Id; }
        }

        public string Name
        {
            get { return "Export connector"; }
        }

        /// <summary>
        /// Opens the current job's connector setup.
        /// </summary>
        public void Setup(List<IExporter> exporters, IIndexField[] indexFields, ExportLicenseData licenseData)
        {
            using (KCECSetupManager manager = new KCECSetupManager(JobsManager.GetInstance().CurrentJob))
            {
                manager.Open();
                manager.Setup();
            }
        }

        public void SerializeSettings(Stream stream)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(m_Settings);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void DeserializeSettings(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                m_Settings = reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Throws ReleaseScriptCantBeFound when the host has no release script of the connector's
        /// ProgID. The first page of each document is left out when the job says so.
        /// </summary>
        public ReleaseResult Release(DiskBatch batch, List<IExporter> exporters, IIndexField[] indexFields, Dictionary<string, string> settings)
        {
            DiskJob job = batch.OfJob;
            ExportConnectorInfo connector = KCECRegManager.Instance.Connectors[job.Profile.CurrentReleaseScriptId];
            ReleaseScript script = ScriptHost.CreateReleaseScript(connector.ReleaseProgID);
            if (script == null)
            {
                throw ExceptionFactory.CreateException(ReleaseExceptionEnum.ReleaseScriptCantBeFound);
            }

            ReleaseSetupDataAdapter setupData = new ReleaseSetupDataAdapter();
            setupData.DeserializeSettings(m_Settings);
            ReleaseDataAdapter releaseData = new ReleaseDataAdapter(job.Name, batch.Name, setupData.CustomProperties);
            int skippedPages = job.Profile.DeleteFirstPageWhenReleasing ? 1 : 0;

            script.Open(releaseData);
            try
            {
                foreach (DiskDocument document in batch.Documents)
                {
                    releaseData.DocumentNumber = document.Number;
                    releaseData.IndexValues.Clear();
                    for (int i = 0; i < document.IndexDataCount; i++)
                    {
                        releaseData.IndexValues.Add(new KeyValuePair<string, string>(document.GetIndexDataLabel(i), document.GetIndexDataValue(i) ?? string.Empty));
                    }
                    releaseData.ImageFiles.Clear();
                    foreach (DiskPage page in document.Pages.Skip(skippedPages))
                    {
                        // Asking the document for a page whose image file is missing makes it
                        // write the file.
                        if (!File.Exists(page.OutputFileName))
                        {
                            document.GetPage(page.Number);
                        }
                        releaseData.ImageFiles.Add(page.OutputFileName);
                    }
                    script.ReleaseDoc();
                }
            }
            finally
            {
                script.Close();
            }
            return ReleaseResult.Success;
        }
    }
}
