/*
 * Drives one job's export connector setup through a COM release setup controller. The constructor
 * finds the connector registered for the job's current release script id. It then fills a
 * ReleaseSetupDataAdapter from the job profile and index fields, and subscribes to the adapter so
 * that applied settings are written back to the profile and IsChanged is set. Setup and
 * NotifyEvents call Open on demand, and each call on the controller runs on MainForm's UI thread
 * through Invoke. AddEvent queues notifications, and NotifyEvents sends them inside one KfxQuery
 * to KfxQueryDone round. The static Notify helpers wrap this round in a short-lived instance that
 * is disposed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.KCEC.Adapter;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.DatabaseLookup;

namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    public class KCECSetupManager : IDisposable
    {
        public static readonly System.Guid PDF_EXPORTER_ID = new System.Guid("{2B1F36CB-D295-45c4-85CB-11D743DFDBE4}");
        public static readonly System.Guid PDFA_EXPORTER_ID = new System.Guid("{B8ED3080-72C5-4f2b-976D-3629DD70CD48}");

        /// <summary>
        /// Shared by all instances. It must be set before Open, Setup, Close, NotifyEvents or
        /// Dispose(true) run, because each of them marshals its work with MainForm.Invoke.
        /// </summary>
        public static Form MainForm { get; set; }

        /// <summary>
        /// Null until Open creates it on the UI thread; released and reset to null by Dispose.
        /// </summary>
        private ReleaseSetupController m_comReleaseSetup = null;
        private ReleaseSetupDataAdapter m_comSetupDataAdapter = null;

        /// <summary>
        /// True between a successful Open and a successful Close.
        /// </summary>
        private bool m_bOpened = false;

        private DiskJob m_oJob;
        private ExportConnectorInfo m_oConnector;
        /// <summary>
        /// Pending notifications. NotifyEvents sends them first in, first out, and removes each one
        /// as it is sent.
        /// </summary>
        private Queue<ActionEventInfo> m_oActionEvents;

        public KCECSetupManager(DiskJob job)
        {
            Disposed = false;
            m_oJob = job;

            KCECRegManager r = KCECRegManager.Instance;
            Dictionary<Guid, ExportConnectorInfo> connectors = r.Connectors;
            // Throws when the job's current release script id is not in the registry cache, so the
            // rest of the class can rely on m_oConnector being a registered connector.
            if (!connectors.ContainsKey(m_oJob.Profile.CurrentReleaseScriptId))
                throw new InvalidOperationException();

            m_oConnector = connectors[m_oJob.Profile.CurrentReleaseScriptId];
            m_oActionEvents = new Queue<ActionEventInfo>();
            m_comSetupDataAdapter = new ReleaseSetupDataAdapter();
            // The handler copies the adapter's settings back into the job profile whenever the
            // connector applies data.
            m_comSetupDataAdapter.SetupDataApplied += new EventHandler(m_comSetupAdapter_SetupDataApplied);
            PopulateReleaseSetupDataAdapter();
            m_comSetupDataAdapter.VariableInterface = new VariableInterfaceAdapter();
        }

        ~KCECSetupManager()
        {
            // The finalizer path only marks the instance disposed. The COM controller and the
            // adapter subscription are released only by an explicit Dispose.
            Dispose(false);
        }

        public ExportConnectorInfo Connector
        {
            get { return m_oConnector; }
        }

        public ReleaseSetupDataAdapter SetupDataAdapter
        {
            get { return m_comSetupDataAdapter; }
        }

        public void Open()
        {
            if (m_bOpened)
            {
                return;
            }
            // The whole open runs on the UI thread. The thread's UI culture is restored in finally
            // whether or not opening succeeds, so whatever OpenSetupScript does to the culture
            // does not outlive the call.
            MethodInvoker openInvoker = () =>
            {
                CultureInfo prevCulture = Thread.CurrentThread.CurrentUICulture;
                try
                {
                    m_comReleaseSetup = new ReleaseSetupControllerClass();

                    // KfxOk and KfxNew both count as opened. Any other result throws:
                    // CANNOT_OPEN_SETUP_SCREEN if the connector is still available,
                    // ReleaseScriptCantBeFound if its cache entry or COM ProgIDs are gone.
                    KfxReturnValue retVal = m_comReleaseSetup.OpenSetupScript(null, null, null, m_comSetupDataAdapter);
                    switch (retVal)
                    {
                        case KfxReturnValue.KfxOk:
                        case KfxReturnValue.KfxNew:
                            break;

                        default:
                            if (KCECRegManager.Instance.IsAvailable(m_oConnector.ScriptId))
                                ThrowSetupException(ReleaseExceptionEnum.CANNOT_OPEN_SETUP_SCREEN);
                            else
                                ThrowSetupException(ReleaseExceptionEnum.ReleaseScriptCantBeFound);
                            break;
                    }

                    m_bOpened = true;
                    // Opening resets IsChanged, so it reflects only data applied after this Open.
                    IsChanged = false;
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = prevCulture;
                }
            };

            // Control.Invoke runs the delegate synchronously on the form's thread and rethrows its
            // exceptions to the caller.
            MainForm.Invoke(openInvoker);
        }

        public void Setup()
        {
            if (!m_bOpened)
            {
                Open();
            }

            MethodInvoker setupInvoker = () =>
            {
                // RunUI shows the connector's setup dialog. KfxCancel, a user cancel, is not
                // treated as an error.
                KfxReturnValue retVal = m_comReleaseSetup.RunUI();
                switch (retVal)
                {
                    case KfxReturnValue.KfxOk:
                    case KfxReturnValue.KfxCancel:
                        break;

                    default:
                        ThrowSetupException(ReleaseExceptionEnum.RUN_SETUP_DIALOG_FAILED);
                        break;
                }
            };

            MainForm.Invoke(setupInvoker);
        }

        public void Close()
        {
            if (!m_bOpened)
            {
                return;
            }
            MethodInvoker closeInvoker = () =>
            {
                KfxReturnValue retVal = m_comReleaseSetup.CloseSetupScript();
                switch (retVal)
                {
                    case KfxReturnValue.KfxOk:
                    case KfxReturnValue.KfxCancel:
                        break;

                    default:
                        ThrowSetupException(ReleaseExceptionEnum.CloseSetupFailed);
                        break;
                }
                // Reached only when closing returns KfxOk or KfxCancel, because
                // ThrowSetupException always throws. After a failed close the manager still counts
                // as opened.
                m_bOpened = false;
            };
            MainForm.Invoke(closeInvoker);
        }

        public bool IsChanged
        {
            get;
            private set;
        }

        void m_comSetupAdapter_SetupDataApplied(object sender, EventArgs e)
        {
            // Settings are saved into the job profile before IsChanged is set, so a caller that
            // sees IsChanged true finds the profile already updated.
            SaveReleaseSetupDataAdapter();

            IsChanged = true;
        }

        public void NotifyEvents()
        {
            try
            {
                // When the adapter reports New nothing is sent, and the queued events stay queued.
                if (m_comSetupDataAdapter.New) return;

                if (!m_bOpened)
                {
                    Open();
                }
                MethodInvoker notifyEvtInvoker = () =>
                {
                    KfxReturnValue retVal;
                    try
                    {
                        // need to "query" the connector first, just claiming that we will call ActionEvent
                        retVal = m_comReleaseSetup.ActionEvent(KfxActionValue.KfxQuery, string.Empty, string.Empty);

                        switch (retVal)
                        {
                            case KfxReturnValue.KfxOk:
                            case KfxReturnValue.KfxCancel:
                                break;

                            default:
                                ThrowSetupException(ReleaseExceptionEnum.NotifyActionEventFailed);
                                break;
                        }
                        // Each event is dequeued before it is sent. If sending fails, that event
                        // is gone and the later ones remain queued.
                        while (m_oActionEvents.Count > 0)
                        {
                            ActionEventInfo evt = m_oActionEvents.Dequeue();

                            retVal = m_comReleaseSetup.ActionEvent(evt.Action, evt.Data1, evt.Data2);

                            switch (retVal)
                            {
                                case KfxReturnValue.KfxOk:
                                case KfxReturnValue.KfxCancel:
                                    break;

                                default:
                                    ThrowSetupException(ReleaseExceptionEnum.NotifyActionEventFailed);
                                    break;
                            }
                        }
                    }
                    finally
                    {
                        // done notifying events
                        retVal = m_comReleaseSetup.ActionEvent(KfxActionValue.KfxQueryDone, string.Empty, string.Empty);

                        // This finally block sends KfxQueryDone even when an earlier step threw.
                        // If this call fails too, its exception replaces the earlier one.
                        switch (retVal)
                        {
                            case KfxReturnValue.KfxOk:
                            case KfxReturnValue.KfxCancel:
                                break;

                            default:
                                ThrowSetupException(ReleaseExceptionEnum.NotifyActionEventFailed);
                                break;
                        }
                    }
                };
                MainForm.Invoke(notifyEvtInvoker);
            }
            catch (Exception ex)
            {
                // Every failure, including one from Open, ends in an error box rather than
                // propagating, so callers such as the Notify helpers continue normally.
                EclipseMessageBox.ShowError(ex.Message);
            }
        }

        public void ClearEvents()
        {
            // Drops queued events without sending them.
            m_oActionEvents.Clear();
        }

        public void AddEvent(KfxActionValue evt, string data1, string data2)
        {
            m_oActionEvents.Enqueue(new ActionEventInfo(evt, data1, data2));
        }

        /// <summary>
        /// Each Notify helper builds a temporary manager for the job, which throws
        /// InvalidOperationException if the job's connector is not registered. The helper disposes
        /// it afterwards, which closes any setup script that NotifyEvents opened.
        /// </summary>
        public static void NotifyDeleteEvent(DiskJob job)
        {
            using (KCECSetupManager setupManager = new KCECSetupManager(job))
            {
                setupManager.AddEvent(KfxActionValue.KfxDelete, job.Name, string.Empty);
                setupManager.NotifyEvents();
            }
        }

        public static void NotifyRenameEvent(DiskJob job, string oldName, string newName)
        {
            using (KCECSetupManager setupManager = new KCECSetupManager(job))
            {
                setupManager.AddEvent(KfxActionValue.KfxRename, oldName, newName);
                // A rename is sent as KfxRename followed by KfxRedefine, both carrying the old and
                // new names.
                setupManager.AddEvent(KfxActionValue.KfxRedefine, oldName, newName);
                setupManager.NotifyEvents();
            }
        }

        public static void NotifyIndexDeleteEvent(DiskJob job, string indexName)
        {
            using (KCECSetupManager setupManager = new KCECSetupManager(job))
            {
                setupManager.AddEvent(KfxActionValue.KfxFieldDelete, indexName, string.Empty);
                setupManager.NotifyEvents();
            }
        }

        public static void NotifyIndexRenameEvent(DiskJob job, string indexOldName, string indexNewName)
        {
            using (KCECSetupManager setupManager = new KCECSetupManager(job))
            {
                setupManager.AddEvent(KfxActionValue.KfxFieldRename, indexOldName, indexNewName);
                setupManager.NotifyEvents();
            }
        }

        #region Dispose

        /// <summary>
        /// Checked by Dispose(bool); once it is true, further Dispose calls do nothing.
        /// </summary>
        public bool Disposed { get; set; }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// With disposeManagedObjs true, this closes an open script, unhooks the adapter event,
        /// releases the COM controller on the UI thread and suppresses finalization. From the
        /// finalizer only the flag is set. Any exception is logged rather than rethrown, and then
        /// Disposed stays false.
        /// </summary>
        protected virtual void Dispose(bool disposeManagedObjs)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposeManagedObjs)
                    {
                        if (m_bOpened)
                        {
                            Close();
                        }

                        if (m_comSetupDataAdapter != null)
                        {
                            m_comSetupDataAdapter.SetupDataApplied -= new EventHandler(m_comSetupAdapter_SetupDataApplied);
                            m_comSetupDataAdapter = null;
                        }

                        MethodInvoker disposeInvoker = () =>
                        {
                            if (m_comReleaseSetup != null)
                            {
                                // FinalReleaseComObject drops all of the runtime wrapper's
                                // references at once, so the controller cannot be used afterwards.
                                // That is why the field is cleared.
                                Marshal.FinalReleaseComObject(m_comReleaseSetup);
                                m_comReleaseSetup = null;
                            }
                        };
                        MainForm.Invoke(disposeInvoker);

                        GC.SuppressFinalize(this);
                    }

                    Disposed = true;
                }
            }
            catch (Exception e)
            {
                LogManager.GetInstance().Log(this, e, LogLevel2.Error);
            }
        }

        #endregion Dispose

        /// <summary>
        /// Returns null for Guid.Empty. For any other id it returns the profile's entry, first
        /// adding an empty ReleaseScriptData when none exists, so calling it can change the job
        /// profile.
        /// </summary>
        private ReleaseScriptData GetReleaseScriptData()
        {
            ReleaseScriptData releaseScriptData = null;

            Guid releaseScriptId = m_oJob.Profile.CurrentReleaseScriptId;
            Guid NoneScript = Guid.Empty;
            if (!NoneScript.Equals(releaseScriptId))
            {
                if (!m_oJob.Profile.ReleaseScriptDataList.ContainsKey(releaseScriptId))
                    m_oJob.Profile.ReleaseScriptDataList.Add(releaseScriptId, new ReleaseScriptData(releaseScriptId));

                releaseScriptData = m_oJob.Profile.ReleaseScriptDataList[releaseScriptId];
            }

            return releaseScriptData;
        }

        private void PopulateReleaseSetupDataAdapter()
        {
            ReleaseScriptData releaseScriptData = GetReleaseScriptData();

            // releaseScriptData is not null here because the constructor already requires a
            // registered, and so non-empty, connector id.
            m_comSetupDataAdapter.DeserializeSettings(releaseScriptData.Settings);

            m_comSetupDataAdapter.ProgID = m_oConnector.SetupProgID;
            m_comSetupDataAdapter.ServicePackVersion = Toolkit.Utils.ServicePackNumber;
            m_comSetupDataAdapter.BatchClassID = m_oJob.Header.JobID;
            m_comSetupDataAdapter.BatchClassName = m_oJob.Header.JobName;
            m_comSetupDataAdapter.SupportOriginalFileNames = m_oConnector.SupportsOriginalFileName;

            // Example: PDFOptions CHECK_BOTH or OUTPUT_BOTH gives true; every other value gives
            // false.
            m_comSetupDataAdapter.GaltarixPDFDocClassEnabled = m_oJob.Profile.PDFOptions == PDFOptionsType.CHECK_BOTH || m_oJob.Profile.PDFOptions == PDFOptionsType.OUTPUT_BOTH;

            // Indicates whether to delete first page when releasing
            m_comSetupDataAdapter.SkipFirstPage = m_oJob.Profile.DeleteFirstPageWhenReleasing;
            
            // Configure index fields to connector setup dialog
            foreach (IndexField index in m_oJob.IndexFields)
            {
                // Each index field is added to the adapter keyed by its label, in the order the
                // job lists them.
                IndexFieldAdapter indexAdapter = CreateIndexFieldAdapter(index);
                m_comSetupDataAdapter.IndexFields.Add(indexAdapter, indexAdapter.Name);
            }
        }

        private void SaveReleaseSetupDataAdapter()
        {
            // Mirror of PopulateReleaseSetupDataAdapter for the two values the connector can
            // change: the serialized settings and SkipFirstPage.
            ReleaseScriptData releaseScriptData = GetReleaseScriptData();
            releaseScriptData.Settings = m_comSetupDataAdapter.SerializeSettings();
            m_oJob.Profile.DeleteFirstPageWhenReleasing = m_comSetupDataAdapter.SkipFirstPage;
        }
        
        private IndexFieldAdapter CreateIndexFieldAdapter(IndexField index)
        {
            IndexFieldAdapter indexAdapter = new IndexFieldAdapter();
            indexAdapter.FieldID = index.IndexFieldInfo.FieldID;
            indexAdapter.Name = index.Label;
            // The field is read through the Galtarix.EclipseModule.IndexField type for its SQL
            // type, length, precision and scale. Each value is cast to short for the adapter.
            Galtarix.EclipseModule.IndexField ixBatchIndexFieldBasic = index;
            indexAdapter.Type = (short)ixBatchIndexFieldBasic.SqlType;
            indexAdapter.FieldTypeLength = (short)ixBatchIndexFieldBasic.Length;
            indexAdapter.FieldTypePrecision = (short)ixBatchIndexFieldBasic.NumericPrecision;
            indexAdapter.FieldTypeScale = (short)ixBatchIndexFieldBasic.NumericScale;
            return indexAdapter;
        }

        private void ThrowSetupException(ReleaseExceptionEnum exception)
        {
            Dictionary<ReleaseExceptionParamEnum, Object> diExceptionParams = new Dictionary<ReleaseExceptionParamEnum, Object>();
            // The connector's localized name and the job name are passed as message parameters.
            // This method always throws, so the break after each call to it is never reached.
            diExceptionParams.Add(ReleaseExceptionParamEnum.CONNECTOR, m_oConnector.LocalizedName);
            diExceptionParams.Add(ReleaseExceptionParamEnum.JOB, m_oJob.Name);
            throw ExceptionFactory.CreateException(exception, diExceptionParams);
        }
    }

    /// <summary>
    /// One queued notification: an action code plus two strings whose meaning depends on the
    /// action. For example, KfxDelete carries the job name, and KfxRename carries the old and new
    /// names. The constructor does not set Tag.
    /// </summary>
    public class ActionEventInfo
    {
        public KfxActionValue Action;
        public string Data1;
        public string Data2;
        public object Tag;

        public ActionEventInfo(KfxActionValue action, string data1, string data2)
        {
            Action = action;
            Data1 = data1;
            Data2 = data2;
        }
    }
}
