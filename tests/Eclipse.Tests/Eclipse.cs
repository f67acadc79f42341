using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Eclipse.Tests
{
    /// <summary>
    /// The Eclipse managers started once for all tests, over storage and settings in a folder of
    /// their own, with a window for the managers to show their dialogs from.
    /// </summary>
    public sealed class Eclipse : IMainForm
    {
        public static readonly Eclipse Instance = new Eclipse();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "eclipse-tests-" + Guid.NewGuid().ToString("N"));
        private readonly Form _form = new Form();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();

        private Eclipse()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            // The program's own default place, so that the program started by the tests finds the
            // same jobs.
            Storage.Initialize(AppMode.Standalone);
            _form.CreateControl();
            EclipseToolsManager.GetInstance().MainForm = this;
            JobsManager.GetInstance().Initialize();
        }

        public static JobsManager Jobs { get { return JobsManager.GetInstance(); } }

        public Form GetMainForm() { return _form; }

        public System.Windows.Forms.Timer GetOperationProgressTimer() { return _timer; }

        public void SetRibbonBarTitle(string title) { }

        /// <summary>
        /// Queues a work item and waits until the manager's thread is done with it.
        /// </summary>
        public static void Run(JobsManager.BatchWorkItem item)
        {
            Run(() => Jobs.QueueUncountableTask(item));
        }

        /// <summary>
        /// Runs a job that queues its work on the manager's thread, and waits until it is done.
        /// </summary>
        public static void Run(Action job)
        {
            Exception error = null;
            var done = new ManualResetEvent(false);
            EventHandler<JobsManager.BatchWorkItemStoppedEventArgs> stopped = (sender, e) => { error = e.Exception; done.Set(); };
            Jobs.WorkItemStopped += stopped;
            try
            {
                job();
                for (var end = DateTime.Now.AddMinutes(1); !done.WaitOne(20); Application.DoEvents())
                    Assert.True(DateTime.Now < end, "The jobs manager's work did not end within a minute");
            }
            finally
            {
                Jobs.WorkItemStopped -= stopped;
            }
            if (error != null)
                throw error;
        }

        /// <summary>
        /// Image files of a white page with its number written on it.
        /// </summary>
        public static List<string> Images(int count)
        {
            var files = new List<string>();
            string folder = Path.Combine(Instance.Folder, "images", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            for (int i = 1; i <= count; i++)
            {
                string file = Path.Combine(folder, i + ".png");
                using (var bitmap = new Bitmap(120, 160))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(Color.White);
                        graphics.DrawString(i.ToString(), SystemFonts.DefaultFont, Brushes.Black, 10, 10);
                    }
                    bitmap.Save(file);
                }
                files.Add(file);
            }
            return files;
        }

        /// <summary>
        /// A new job with a new open batch, holding one document with the given pages.
        /// </summary>
        public static void NewJobWithPages(string jobName, int pages)
        {
            Jobs.NewJob(jobName);
            Jobs.NewBatch(true);
            Jobs.NewDocument();
            Paste(Images(pages));
        }

        /// <summary>
        /// Image files pasted before the current page, as Paste does with files on the system
        /// clipboard; the tests leave that clipboard alone, since a program started later waits on
        /// a clipboard held by a thread that no longer answers.
        /// </summary>
        public static void Paste(List<string> files)
        {
            Run(new JobsManager.PasteFilesWorkItem(Jobs.CurrentBatch, files, Jobs.CurrentPageNumber, true));
        }
    }

    /// <summary>
    /// Closes each of the program's message boxes as it shows on this thread, until disposed, and
    /// counts them.
    /// </summary>
    public sealed class MessageBoxes : IDisposable
    {
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };

        public MessageBoxes()
        {
            _timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Text == EclipseMessageBox.Caption).ToList())
                {
                    Closed++;
                    box.Close();
                }
            };
            _timer.Start();
        }

        public int Closed { get; private set; }

        public void Dispose() { _timer.Dispose(); }
    }

    /// <summary>
    /// The window's ribbon as the ribbon manager sees it, shown nowhere: for each ID an item of
    /// the kind its name tells (an editor item with a list), and the Key from Image panel.
    /// </summary>
    public sealed class Ribbon : IRibbonForm
    {
        private readonly Dictionary<EclipseRibbonItemID, BarItem> _items = new Dictionary<EclipseRibbonItemID, BarItem>();
        private readonly DockPanel _panel = new DockPanel();

        /// <summary>The job templates are listed, as the window lists them before its ribbon starts.</summary>
        public Ribbon()
        {
            JobsManager.GetInstance().RefreshJobTemplatesList();
        }

        public BarItem GetRibbonItem(EclipseRibbonItemID id)
        {
            BarItem item;
            if (!_items.TryGetValue(id, out item))
            {
                string name = id.ToString();
                item = name.StartsWith("barEditItem") || name.StartsWith("barCheckEdit") ? new BarEditItem { Edit = new RepositoryItemComboBox() }
                    : name.StartsWith("barCheckItem") ? new BarCheckItem() : name.StartsWith("barSubItem") ? new BarSubItem() : (BarItem)new BarButtonItem();
                _items[id] = item;
            }
            return item;
        }

        public bool IsChecked(EclipseRibbonItemID id)
        {
            BarItem item = GetRibbonItem(id);
            return item is BarCheckItem ? ((BarCheckItem)item).Checked : item is BarButtonItem ? ((BarButtonItem)item).Down : Equals(GetValue(id), true);
        }

        public void SetCheck(EclipseRibbonItemID id, bool check)
        {
            if (GetRibbonItem(id) is BarCheckItem) ((BarCheckItem)GetRibbonItem(id)).Checked = check;
            else SetValue(id, check);
        }

        public void SetValue(EclipseRibbonItemID id, object value) { ((BarEditItem)GetRibbonItem(id)).EditValue = value; }
        public object GetValue(EclipseRibbonItemID id) { return ((BarEditItem)GetRibbonItem(id)).EditValue; }
        public void SetEnable(EclipseRibbonItemID id, bool enable) { GetRibbonItem(id).Enabled = enable; }
        public bool IsEnable(EclipseRibbonItemID id) { return GetRibbonItem(id).Enabled; }
        public void SetText(EclipseRibbonItemID id, string text) { GetRibbonItem(id).Caption = text; }
        public string GetText(EclipseRibbonItemID id) { return GetRibbonItem(id).Caption; }
        public void SetVisible(EclipseRibbonItemID id, bool visible) { }
        public bool IsVisible(EclipseRibbonItemID id) { return true; }
        public DockPanel GetDockPanel(EclipseDockPanelID panelID) { return _panel; }
        public void Initialize_OneItemConstraintRibbonItems() { }
        public RibbonPage GetRibbonTab(EclipseRibbonTabID tabID) { return null; }
        public EclipseRibbonTabID GetSelectedRibbonTab() { return default(EclipseRibbonTabID); }
        public bool IsRibbonMinimized() { return false; }
        public void SetSelectedRibbonTab(EclipseRibbonTabID tabID) { }
        public void ForceTabRefresh(EclipseRibbonTabID tabID) { }
        public RibbonControl GetRibbonControl() { return null; }
        public void SetVisible(EclipseRibbonTabID tabID, bool visible) { }
        public bool IsVisible(EclipseRibbonTabID tabID) { return true; }
        public void SetVisible(EclipseRibbonTabGroupID groupID, bool visible) { }
        public bool IsVisible(EclipseRibbonTabGroupID groupID) { return true; }
        public void SetSupertipContents(EclipseRibbonItemID id, string contents) { }
        public string GetSupertip(BarItem item) { return string.Empty; }
        public string GetSupertip(EclipseRibbonItemID id, SupertipType type) { return string.Empty; }
        public void SetSuperTipTail(EclipseRibbonItemID id, string tail) { }
        public void UpdateSuperTipContents(EclipseRibbonItemID id, EclipseKeysActionScope scope, EclipseKeysAction action) { }
        public void UpdateSuperTipContents(EclipseRibbonItemID id, bool useBarItemShortcut) { }
        public PopupContainerControl GetPopupContainerControlIndexFields() { return null; }
    }
}
