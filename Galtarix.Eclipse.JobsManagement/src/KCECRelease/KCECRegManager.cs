/*
 * Keeps a process-wide cache of the export connectors registered in file storage, and handles
 * registering, unregistering and looking up connectors. The single instance fills the cache in its
 * constructor. RefreshConnectors reloads the cache only when the storage's last write time has
 * changed, and then raises ConnectorsRefreshed. ListConnectors reads an .inf installation script
 * and marks each entry with the id of a matching registered connector. UnRegisterConnector refuses
 * a connector whose script id a job still uses. RegisterConnector refuses one only when it is in
 * use and its version check fails. Jobs on disk are checked in file mode; otherwise storage is
 * asked.
 */
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.CommonException;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    public class KCECRegManager
    {
        private static KCECRegManager m_instance = null;
        private static object m_instanceLock = new object();
        private IExportConnectorStorage m_Storage;
        /// <summary>
        /// Maps script id to connector. RefreshConnectors replaces the whole field rather than
        /// editing it in place, so a dictionary returned earlier by Connectors keeps its earlier
        /// contents.
        /// </summary>
        private Dictionary<Guid, ExportConnectorInfo> m_oConnectors;

        /// <summary>
        /// Created on first access. The lock makes concurrent first callers share a single
        /// instance.
        /// </summary>
        public static KCECRegManager Instance
        {
            get
            {
                lock (m_instanceLock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new KCECRegManager();
                    }

                    return m_instance;
                }
            }
        }

        /// <summary>
        /// Raised only when RefreshConnectors actually reloaded the list. The load in the
        /// constructor reaches no handlers, because none can be attached before the instance
        /// exists.
        /// </summary>
        public event EventHandler<EventArgs> ConnectorsRefreshed;
        private void OnConnectorsRefreshed(EventArgs args)
        {
            if (ConnectorsRefreshed != null)
                ConnectorsRefreshed(this, args);
        }

        private object m_oRefreshListLock = new object();
        /// <summary>
        /// MinValue makes the first RefreshConnectors load the list, unless storage reports that
        /// exact time.
        /// </summary>
        private DateTime m_oLastRefreshTime = DateTime.MinValue;

        private KCECRegManager()
        {
            // File-mode storage is chosen here whatever Storage.AppMode is. IsReleaseScriptInUse
            // consults AppMode separately.
            m_Storage = Storage.GetConnector(StorageMode.File);
            m_oConnectors = new Dictionary<Guid, ExportConnectorInfo>();
            RefreshConnectors();
        }

        public Dictionary<Guid, ExportConnectorInfo> Connectors
        {
            get
            {
                // The lock only guards reading the field; the caller then uses the returned
                // dictionary without it.
                lock (m_oRefreshListLock)
                {
                    return m_oConnectors;
                }
            }
        }

        public void RefreshConnectors()
        {
            bool fireRefreshedEvent = false;

            lock (m_oRefreshListLock)
            {
                DateTime dt = m_Storage.GetLastWriteDateTime();

                // The times are compared for inequality, so any change, even to an earlier time,
                // reloads. Example: last refresh at T1, storage now at T2, so the list is
                // reloaded, T2 is recorded and the event fires. A second call that still sees T2
                // does nothing.
                if (m_oLastRefreshTime != dt)
                {
                    using (Stream srm = m_Storage.GetConnectors())
                    {
                        ExportConnectors ec = ExportConnectors.Load(srm);
                        m_oConnectors = ec.Connectors;
                    }

                    m_oLastRefreshTime = dt;
                    fireRefreshedEvent = true;
                }
            }

            // The event is raised after leaving the lock, so handlers run without holding it.
            if (fireRefreshedEvent)
                OnConnectorsRefreshed(EventArgs.Empty);
        }

        /// <summary>
        /// Each returned connector's ScriptId is overwritten. It becomes the id of a registered
        /// connector that Equals it, or Guid.Empty when none does, which RegisterConnector then
        /// treats as a new connector.
        /// </summary>
        public List<ExportConnectorInfo> ListConnectors(string infFilePath)
        {
            List<ExportConnectorInfo> lstConnectors = ReadINFFile(infFilePath);
            foreach (ExportConnectorInfo connector in lstConnectors)
            {
                Guid id = FindConnector(connector);
                if (Guid.Empty.Equals(id))
                {
                    connector.ScriptId = Guid.Empty;
                }
                else
                {
                    connector.ScriptId = id;
                }
            }

            return lstConnectors;
        }

        public void RegisterConnector(ExportConnectorInfo connector)
        {
            string strFirstJobName = string.Empty;

            // An empty ScriptId is never in use, so new connectors skip this check. For a
            // connector in use, the update is allowed only if ValidVersionExt accepts it against
            // the registered entry. Otherwise the error names the first job found using it.
            if (IsReleaseScriptInUse(connector.ScriptId, out strFirstJobName))
            {
                if (!connector.ValidVersionExt(Connectors[connector.ScriptId]))
                {
                    Dictionary<ReleaseExceptionParamEnum, Object> diExceptionParams = new Dictionary<ReleaseExceptionParamEnum, Object>();
                    diExceptionParams.Add(ReleaseExceptionParamEnum.JOB, strFirstJobName);
                    throw ExceptionFactory.CreateException(ReleaseExceptionEnum.BatchClassAssociated, diExceptionParams);
                }
            }

            // Touch the registry under COM to create the COM server entries
            COMRegister.RegisterConnector(connector, true);

            // Galtarix Release SDK has a bug that script GUID is not refreshed after an update,
            // If update an existing connector, we will assign the latest ScriptID
            if (connector.ScriptId == Guid.Empty)
            {
                // A new connector takes the release script GUID left by the COM registration just
                // done. It falls back to the setup script GUID when that is empty.
                if (COMRegister.LastInstalledReleaseScriptGUID != Guid.Empty)
                {
                    connector.ScriptId = COMRegister.LastInstalledReleaseScriptGUID;
                }
                else
                {
                    connector.ScriptId = COMRegister.LastInstalledSetupScriptGUID;
                }
            }

            // The stream is written to storage and disposed. Connectors is not reloaded here; that
            // happens only through RefreshConnectors.
            using (Stream srm = connector.Stream)
            {
                m_Storage.Register(srm);
            }
        }

        public void UnRegisterConnector(ExportConnectorInfo connector)
        {
            // Fails first if either application checked by ValidateRegConditions is running,
            // before any job is examined.
            ValidateRegConditions();

            string strFirstJobName = string.Empty;
            if (IsReleaseScriptInUse(connector.ScriptId, out strFirstJobName))
            {
                Dictionary<ReleaseExceptionParamEnum, Object> diExceptionParams = new Dictionary<ReleaseExceptionParamEnum, Object>();
                diExceptionParams.Add(ReleaseExceptionParamEnum.JOB, strFirstJobName);
                throw ExceptionFactory.CreateException(ReleaseExceptionEnum.ErrorUnRegisterConnectorInUse, diExceptionParams);
            }

            m_Storage.UnRegister(connector.ScriptId, connector.LocalizedName);
        }

        public bool IsAvailable(Guid scriptId)
        {
            if (!Connectors.ContainsKey(scriptId)) return false;
            ExportConnectorInfo ci = Connectors[scriptId];
            // True only when the id is in the cached list and both its setup and release ProgIDs
            // are registered with COM. KCECSetupManager.Open uses this to pick between its two
            // error messages.
            return (COMRegister.IsRegistered(ci.SetupProgID) && COMRegister.IsRegistered(ci.ReleaseProgID));
        }

        private void ValidateRegConditions()
        {
            if (Utilities.IsKCRunning) throw ExceptionFactory.CreateException(ReleaseExceptionEnum.KC_IS_RUNNING);
            if (Utilities.IsExpressAlreadyRunning) throw ExceptionFactory.CreateException(ReleaseExceptionEnum.EXPRESS_IS_RUNNING);
        }

        private bool IsReleaseScriptInUse(Guid scriptID, out string strFirstJobName)
        {
            strFirstJobName = string.Empty;
            Guid NoneScript = Guid.Empty;
            // Guid.Empty means no script, which no job can be counted as using.
            if (NoneScript.Equals(scriptID)) return false;

            if (Storage.AppMode == AppMode.FileMode)
            {
                IEnumerable<DiskJob> jobsList;
                // Uses the running JobsManager's in-memory list when one exists, otherwise loads
                // the list. The first matching job wins, and its name goes to strFirstJobName.
                if (JobsManager.GetInstance() != null)
                    jobsList = JobsManager.GetInstance().JobsList;
                else
                    jobsList = JobsManager.GetJobsList();

                foreach (DiskJob job in jobsList)
                {
                    if (job.Profile.CurrentReleaseScriptId.Equals(scriptID))
                    {
                        strFirstJobName = job.Name;
                        return true;
                    }
                }
            }
            else
            {
                // Storage returns the name of a job using the connector; a null or empty name
                // means it is not in use.
                strFirstJobName = m_Storage.IsConnectorInUse(scriptID);
                return !string.IsNullOrEmpty(strFirstJobName);
            }

            return false;
        }

        /// <summary>
        /// Read an installation script and validate it
        /// </summary>
        /// <param name="infFilePath">the path to the installation script (.inf) file</param>
        /// <returns>the list of scripts found in the installation script file</returns>
        private List<ExportConnectorInfo> ReadINFFile(string infFilePath)
        {
            KCECINFReader infReader = new KCECINFReader(infFilePath);
            List<ExportConnectorInfo> lstConnectors = new List<ExportConnectorInfo>();
            // Empty script names are skipped, and connectors whose IsValid is false are dropped
            // without notice. The result can therefore be shorter than the script's entry list, or
            // empty.
            foreach (string eKey in infReader.GetScriptNames())
            {
                if (!string.IsNullOrEmpty(eKey))
                {
                    ExportConnectorInfo connector = infReader.ReadScript(eKey);
                    if (connector.IsValid)lstConnectors.Add(connector);
                }
            }
            return lstConnectors;
        }

        /// <summary>
        /// Search current registered connectors whether there is a connector matching specified connector
        /// </summary>
        /// <param name="connector">the connector to match</param>
        /// <returns>the scriptID of the matched connector, or Guid.Empty if there is none</returns>
        private Guid FindConnector(ExportConnectorInfo connector)
        {
            try
            {
                // First throws when no registered connector matches. The catch maps that, like any
                // other failure during the comparison, to Guid.Empty.
                ExportConnectorInfo matchedConnector = (
                    from item in Connectors
                    where item.Value.Equals(connector)
                    select item.Value).First();
                return (matchedConnector == null ? Guid.Empty : matchedConnector.ScriptId);
            }
            catch
            {
                return Guid.Empty;
            }
        }
    }
}
