using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// The viewers the jobs manager drives: which working mode, ribbon tab and image viewer are
    /// current (remembered per working mode and kept in the job session), and, once the main form
    /// hands over its panels (SetViewerPanels), the current batch's thumbnails and the current
    /// page drawn in them.
    /// </summary>
    public class EclipseViewersManager
    {
        private static readonly Lazy<EclipseViewersManager> Instance = new Lazy<EclipseViewersManager>(() => new EclipseViewersManager());

        private readonly object _stateLock = new object();
        /// <summary>
        /// The tab and image viewer last used in each working mode but the current one.
        /// </summary>
        private readonly Dictionary<EclipseWorkingMode, EclipseViewerState> _modeStates = new Dictionary<EclipseWorkingMode, EclipseViewerState>();
        private EclipseWorkingMode _workingMode = EclipseWorkingMode.BeforeJobOpened;
        private EclipseRibbonTabID _ribbonTabID = EclipseRibbonTabID.tabHome;
        private EclipseImageViewerID _imageViewerID = EclipseImageViewerID.Thumbnails;

        private ListView _thumbnailsView;
        private PictureBox _pageView;
        private bool _refreshPending;
        private bool _selecting;
        private bool _selectingRectangle;
        private Point _dragStart;
        private bool _dragging;

        public static EclipseViewersManager GetInstance()
        {
            return Instance.Value;
        }

        private EclipseViewersManager()
        {
            WorkingModesList = new Dictionary<EclipseWorkingMode, Dictionary<EclipseWorkingModeStateID, EclipseWorkingModeState>>();
            foreach (EclipseWorkingMode mode in Enum.GetValues(typeof(EclipseWorkingMode)))
            {
                WorkingModesList[mode] = new Dictionary<EclipseWorkingModeStateID, EclipseWorkingModeState>();
                foreach (EclipseWorkingModeStateID stateID in Enum.GetValues(typeof(EclipseWorkingModeStateID)))
                    WorkingModesList[mode][stateID] = new EclipseWorkingModeState();
            }
        }

        /// <summary>
        /// The main window's panels in each working mode, as it left them.
        /// </summary>
        public Dictionary<EclipseWorkingMode, Dictionary<EclipseWorkingModeStateID, EclipseWorkingModeState>> WorkingModesList { get; private set; }

        /// <summary>
        /// The menu of the thumbnails (null for none), set before the panels are handed over.
        /// </summary>
        public ContextMenuStrip ThumbnailsMenu { get; set; }

        /// <summary>
        /// While true, a drag on the page marks a rectangle of it (SelectedRectangle); setting it
        /// clears the rectangle.
        /// </summary>
        public bool SelectingRectangle
        {
            get { return _selectingRectangle; }
            set
            {
                _selectingRectangle = value;
                SelectedRectangle = Rectangle.Empty;
                if (_pageView != null)
                    _pageView.Invalidate();
            }
        }

        /// <summary>
        /// The rectangle marked on the page shown, in the pixels of its image; empty for none.
        /// </summary>
        public Rectangle SelectedRectangle { get; private set; }

        /// <summary>
        /// Raised after SetCurrentWorkingMode, SetCurrentRibbonTab or SetCurrentImageViewer.
        /// </summary>
        public event EventHandler CurrentViewerStateChanged;

        #region Viewer state

        /// <summary>
        /// Setting the mode directly switches it without notice; SetCurrentWorkingMode also
        /// notifies and redraws.
        /// </summary>
        public EclipseWorkingMode WorkingMode
        {
            get { lock (_stateLock) { return _workingMode; } }
            set { SwitchWorkingMode(value); }
        }

        public EclipseRibbonTabID CurrentRibbonTabID
        {
            get { lock (_stateLock) { return _ribbonTabID; } }
        }

        public EclipseImageViewerID CurrentImageViewerID
        {
            get { lock (_stateLock) { return _imageViewerID; } }
        }

        public void SetCurrentWorkingMode(EclipseWorkingMode workingMode)
        {
            SwitchWorkingMode(workingMode);
            OnCurrentViewerStateChanged();
            RefreshViewers();
        }

        public void SetCurrentRibbonTab(EclipseRibbonTabID ribbonTabID)
        {
            lock (_stateLock)
            {
                _ribbonTabID = ribbonTabID;
            }
            OnCurrentViewerStateChanged();
        }

        public void SetCurrentImageViewer(EclipseImageViewerID imageViewerID)
        {
            lock (_stateLock)
            {
                _imageViewerID = imageViewerID;
            }
            OnCurrentViewerStateChanged();
            RefreshViewers();
        }

        /// <summary>
        /// A copy of where the viewers are now.
        /// </summary>
        public EclipseViewerState GetCurrentViewerState()
        {
            lock (_stateLock)
            {
                return new EclipseViewerState(_workingMode, _ribbonTabID, _imageViewerID);
            }
        }

        /// <summary>
        /// The state of the image viewer in use: the same as GetCurrentViewerState.
        /// </summary>
        public EclipseViewerState GetCurrentImageViewerState()
        {
            return GetCurrentViewerState();
        }

        /// <summary>
        /// Takes the per-mode states kept in a job's session (null for none) and the mode the job
        /// was left in; that mode's tab and viewer become current.
        /// </summary>
        public void Load(EclipseWorkingMode currentWorkingMode, List<EclipseViewerState> viewersState)
        {
            lock (_stateLock)
            {
                _modeStates.Clear();
                if (viewersState != null)
                {
                    foreach (EclipseViewerState state in viewersState)
                    {
                        if (state != null)
                            _modeStates[state.WorkingMode] = new EclipseViewerState(state.WorkingMode, state.SelectedTab, state.SelectedImageViewer);
                    }
                }
                _workingMode = currentWorkingMode;
                RestoreModeState(currentWorkingMode);
            }
        }

        /// <summary>
        /// Adds the state of every working mode used, the current one included, to the list.
        /// </summary>
        public void Save(List<EclipseViewerState> viewersState)
        {
            lock (_stateLock)
            {
                _modeStates[_workingMode] = new EclipseViewerState(_workingMode, _ribbonTabID, _imageViewerID);
                foreach (EclipseViewerState state in _modeStates.Values)
                    viewersState.Add(new EclipseViewerState(state.WorkingMode, state.SelectedTab, state.SelectedImageViewer));
            }
        }

        /// <summary>
        /// Remembers the tab and viewer of the mode left and brings back those of the mode entered.
        /// </summary>
        private void SwitchWorkingMode(EclipseWorkingMode workingMode)
        {
            lock (_stateLock)
            {
                if (workingMode == _workingMode)
                    return;
                _modeStates[_workingMode] = new EclipseViewerState(_workingMode, _ribbonTabID, _imageViewerID);
                _workingMode = workingMode;
                RestoreModeState(workingMode);
            }
        }

        private void RestoreModeState(EclipseWorkingMode workingMode)
        {
            EclipseViewerState state;
            if (_modeStates.TryGetValue(workingMode, out state))
            {
                _ribbonTabID = state.SelectedTab;
                _imageViewerID = state.SelectedImageViewer;
            }
        }

        private void OnCurrentViewerStateChanged()
        {
            EventHandler changed = CurrentViewerStateChanged;
            if (changed != null)
                changed(this, EventArgs.Empty);
        }

        #endregion

        #region Viewers

        /// <summary>
        /// Takes the main form's panels: the first is filled with the thumbnails of the current
        /// batch's pages, the second with the current page. From then on the viewers follow the
        /// jobs manager's changes; the thumbnails selected are the pages selected, the one clicked
        /// is current, and the keys move through the batch (Home, End, Left and Right, Up and Down
        /// a row, Page Up and Page Down for the documents, Ctrl+A to select all).
        /// </summary>
        public void SetViewerPanels(Control thumbnailsPanel, Control pagePanel)
        {
            _thumbnailsView = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.LargeIcon,
                MultiSelect = true,
                HideSelection = false,
                ContextMenuStrip = ThumbnailsMenu,
                LargeImageList = new ImageList { ImageSize = new Size(96, 128), ColorDepth = ColorDepth.Depth24Bit }
            };
            _thumbnailsView.SelectedIndexChanged += ThumbnailsView_SelectedIndexChanged;
            _thumbnailsView.KeyDown += ThumbnailsView_KeyDown;
            // Mono's list moves its selection on the arrows before KeyDown: Up and Down stay its
            // row moves, Left and Right are kept from it for KeyDown's page moves.
            _thumbnailsView.PreviewKeyDown += (sender, e) => e.IsInputKey = e.KeyData == Keys.Left || e.KeyData == Keys.Right;
            // After a dialog Mono leaves the window with no focus, and a click makes the list's inner
            // item control the active control without focusing it: the list takes the keys itself.
            _thumbnailsView.MouseDown += (sender, e) => _thumbnailsView.Focus();
            thumbnailsPanel.Controls.Add(_thumbnailsView);

            _pageView = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            _pageView.MouseDown += PageView_MouseDown;
            _pageView.MouseMove += PageView_MouseMove;
            _pageView.MouseUp += (sender, e) => _dragging = false;
            _pageView.Paint += PageView_Paint;
            pagePanel.Controls.Add(_pageView);

            FollowJobsManager(true);
            _pageView.MouseDown += DrawZone_MouseDown;
            _pageView.MouseMove += DrawZone_MouseMove;
            _pageView.MouseUp += DrawZone_MouseUp;
            _pageView.Paint += DrawZone_Paint;
            RefreshViewers();
        }

        /// <summary>
        /// Stops following the jobs manager and lets the panels go when the application ends.
        /// </summary>
        public void Exit()
        {
            if (_thumbnailsView == null)
                return;
            FollowJobsManager(false);
            _thumbnailsView = null;
            _pageView = null;
        }

        private void FollowJobsManager(bool follow)
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            if (follow)
            {
                jobsManager.CurrentBatchChanged += JobsManager_Changed;
                jobsManager.CurrentPageChanged += JobsManager_Changed;
                jobsManager.PageCreated += JobsManager_Changed;
                jobsManager.PagesChanged += JobsManager_Changed;
                jobsManager.PagesDeleted += JobsManager_Changed;
                jobsManager.DocumentsCreated += JobsManager_Changed;
                jobsManager.DocumentsDeleted += JobsManager_Changed;
                jobsManager.DocumentsChanged += JobsManager_Changed;
                jobsManager.ImageUpdated += JobsManager_Changed;
                jobsManager.PagesSelected += JobsManager_Changed;
                jobsManager.PagesUnselected += JobsManager_Changed;
                jobsManager.PagesMarked += JobsManager_Changed;
                jobsManager.DocumentsSelected += JobsManager_Changed;
                jobsManager.DocumentsUnselected += JobsManager_Changed;
                jobsManager.DocumentsMarked += JobsManager_Changed;
            }
            else
            {
                jobsManager.CurrentBatchChanged -= JobsManager_Changed;
                jobsManager.CurrentPageChanged -= JobsManager_Changed;
                jobsManager.PageCreated -= JobsManager_Changed;
                jobsManager.PagesChanged -= JobsManager_Changed;
                jobsManager.PagesDeleted -= JobsManager_Changed;
                jobsManager.DocumentsCreated -= JobsManager_Changed;
                jobsManager.DocumentsDeleted -= JobsManager_Changed;
                jobsManager.DocumentsChanged -= JobsManager_Changed;
                jobsManager.ImageUpdated -= JobsManager_Changed;
                jobsManager.PagesSelected -= JobsManager_Changed;
                jobsManager.PagesUnselected -= JobsManager_Changed;
                jobsManager.PagesMarked -= JobsManager_Changed;
                jobsManager.DocumentsSelected -= JobsManager_Changed;
                jobsManager.DocumentsUnselected -= JobsManager_Changed;
                jobsManager.DocumentsMarked -= JobsManager_Changed;
            }
        }

        /// <summary>
        /// Redraws the thumbnails and the current page, on the panels' thread. Without panels
        /// there is nothing to draw.
        /// </summary>
        public void RefreshViewers()
        {
            ListView thumbnailsView = _thumbnailsView;
            if (thumbnailsView == null || thumbnailsView.IsDisposed)
                return;

            if (thumbnailsView.InvokeRequired || _selecting)
            {
                // Changes come in bursts from the worker threads (or from the user's selection,
                // which the list is still busy with): one redraw later serves them all.
                if (!_refreshPending && thumbnailsView.IsHandleCreated)
                {
                    _refreshPending = true;
                    thumbnailsView.BeginInvoke(new MethodInvoker(RefreshViewers));
                }
                return;
            }

            _refreshPending = false;
            DiskBatch batch = JobsManager.GetInstance().CurrentBatch;
            DiskPage currentPage = JobsManager.GetInstance().CurrentPage;
            try
            {
                RefreshThumbnails(batch, currentPage);
                RefreshPage(currentPage);
            }
            catch (InvalidOperationException)
            {
                // The batch changed while it was read: the change's own notice redraws again.
            }
        }

        /// <summary>
        /// The thumbnails of the batch's pages; while the pages and their image files are the
        /// same, the list keeps its items (and where it is scrolled to) and only shows the
        /// selection and the current page anew.
        /// </summary>
        private void RefreshThumbnails(DiskBatch batch, DiskPage currentPage)
        {
            List<DiskPage> pages = new List<DiskPage>();
            if (batch != null)
            {
                foreach (DiskDocument document in batch.Documents)
                    pages.AddRange(document.Pages);
            }
            bool samePages = pages.Count == _thumbnailsView.Items.Count;
            for (int i = 0; samePages && i < pages.Count; i++)
                samePages = _thumbnailsView.Items[i].Name == ThumbnailKey(pages[i]);

            ListViewItem currentItem = null;
            _thumbnailsView.BeginUpdate();
            try
            {
                _thumbnailsView.SelectedIndexChanged -= ThumbnailsView_SelectedIndexChanged;
                if (!samePages)
                {
                    _thumbnailsView.Items.Clear();
                    DisposeImages(_thumbnailsView.LargeImageList);
                }
                for (int i = 0; i < pages.Count; i++)
                {
                    DiskPage page = pages[i];
                    DiskDocument document = page.OfDocument;
                    ListViewItem item = samePages ? _thumbnailsView.Items[i] : AddThumbnail(page);
                    // Selected pages (or documents) are shown selected, cut ones greyed and the
                    // current one written in the highlight colour.
                    item.Selected = page.Selected || document.Selected;
                    item.ForeColor = page.Marked || document.Marked ? SystemColors.GrayText : _thumbnailsView.ForeColor;
                    if (object.ReferenceEquals(page, currentPage))
                    {
                        item.ForeColor = SystemColors.Highlight;
                        currentItem = item;
                    }
                }
            }
            finally
            {
                _thumbnailsView.SelectedIndexChanged += ThumbnailsView_SelectedIndexChanged;
                _thumbnailsView.EndUpdate();
            }
            // Focused after EndUpdate: Mono's list finds its focused item where it laid it out.
            if (currentItem != null)
            {
                currentItem.Focused = true;
                currentItem.EnsureVisible();
            }
        }

        private ListViewItem AddThumbnail(DiskPage page)
        {
            Image thumbnail = LoadImage(page, _thumbnailsView.LargeImageList.ImageSize);
            if (thumbnail != null)
                _thumbnailsView.LargeImageList.Images.Add(thumbnail);

            ListViewItem item = new ListViewItem(string.Format("{0}.{1}", page.OfDocument.Number, page.Number));
            item.Name = ThumbnailKey(page);
            item.ImageIndex = thumbnail == null ? -1 : _thumbnailsView.LargeImageList.Images.Count - 1;
            item.Tag = new int[] { page.OfDocument.Number, page.Number };
            _thumbnailsView.Items.Add(item);
            return item;
        }

        /// <summary>
        /// What a thumbnail shows: the page's place and its image file as last written.
        /// </summary>
        private static string ThumbnailKey(DiskPage page)
        {
            string fileName = page.Page == null || page.Page.OutputImage == null ? null : page.Page.OutputImage.Filename;
            DateTime written = string.IsNullOrEmpty(fileName) ? DateTime.MinValue : File.GetLastWriteTimeUtc(fileName);
            return string.Format("{0}.{1}|{2}|{3}", page.OfDocument.Number, page.Number, fileName, written.Ticks);
        }

        private void RefreshPage(DiskPage currentPage)
        {
            Image oldImage = _pageView.Image;
            _pageView.Image = currentPage == null ? null : LoadImage(currentPage, Size.Empty);
            if (oldImage != null)
                oldImage.Dispose();
        }

        /// <summary>
        /// The page's output image, reduced to fit thumbnailSize unless that is empty. The file
        /// is read into memory so it stays free for the jobs manager. A page whose image cannot
        /// be read has none.
        /// </summary>
        private static Image LoadImage(DiskPage page, Size thumbnailSize)
        {
            if (page.Page == null || page.Page.OutputImage == null)
                return null;
            string fileName = page.Page.OutputImage.Filename;
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;

            try
            {

                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(fileName)))
                using (Image image = Image.FromStream(stream))
                {
                    if (thumbnailSize.IsEmpty)
                        return new Bitmap(image);

                    double scale = Math.Min((double)thumbnailSize.Width / image.Width, (double)thumbnailSize.Height / image.Height);
                    Bitmap thumbnail = new Bitmap(thumbnailSize.Width, thumbnailSize.Height);
                    using (Graphics graphics = Graphics.FromImage(thumbnail))
                    {
                        graphics.Clear(Color.White);
                        int width = Math.Max(1, (int)(image.Width * scale));
                        int height = Math.Max(1, (int)(image.Height * scale));
                        graphics.DrawImage(image, (thumbnailSize.Width - width) / 2, (thumbnailSize.Height - height) / 2, width, height);
                    }
                    return thumbnail;
                }
            }
            catch (Exception ex)
            {
                // Image.FromStream tells an unreadable image by OutOfMemoryException or
                // ArgumentException.
                if (ex is OutOfMemoryException || ex is ArgumentException || ex is IOException)
                    return null;
                throw;
            }
        }

        /// <summary>
        /// Where the page's image is drawn in the page view: zoomed to fit, in the middle.
        /// </summary>
        private RectangleF ImagePlace(Image image)
        {
            float scale = Math.Min((float)_pageView.Width / image.Width, (float)_pageView.Height / image.Height);
            return new RectangleF((_pageView.Width - image.Width * scale) / 2, (_pageView.Height - image.Height * scale) / 2, image.Width * scale, image.Height * scale);
        }

        private void PageView_MouseDown(object sender, MouseEventArgs e)
        {
            _dragging = _selectingRectangle && e.Button == MouseButtons.Left && _pageView.Image != null;
            _dragStart = e.Location;
        }

        private void PageView_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_dragging)
                return;
            Image image = _pageView.Image;
            RectangleF place = ImagePlace(image);
            float scale = place.Width / image.Width;
            Rectangle dragged = Rectangle.FromLTRB(
                (int)((Math.Min(_dragStart.X, e.X) - place.X) / scale), (int)((Math.Min(_dragStart.Y, e.Y) - place.Y) / scale),
                (int)((Math.Max(_dragStart.X, e.X) - place.X) / scale), (int)((Math.Max(_dragStart.Y, e.Y) - place.Y) / scale));
            SelectedRectangle = Rectangle.Intersect(dragged, new Rectangle(Point.Empty, image.Size));
            _pageView.Invalidate();
        }

        private void PageView_Paint(object sender, PaintEventArgs e)
        {
            Image image = _pageView.Image;
            Rectangle rectangle = SelectedRectangle;
            if (!_selectingRectangle || rectangle.IsEmpty || image == null)
                return;
            RectangleF place = ImagePlace(image);
            float scale = place.Width / image.Width;
            e.Graphics.DrawRectangle(Pens.Red, place.X + rectangle.X * scale, place.Y + rectangle.Y * scale, rectangle.Width * scale, rectangle.Height * scale);
        }

        private static void DisposeImages(ImageList imageList)
        {
            List<Image> images = new List<Image>();
            foreach (Image image in imageList.Images)
                images.Add(image);
            imageList.Images.Clear();
            foreach (Image image in images)
                image.Dispose();
        }

        /// <summary>
        /// The pages of the selected thumbnails become the selected pages, and the thumbnail with
        /// the focus (else the first selected) the current page. The redraw this brings waits
        /// until the list is done with the user's click.
        /// </summary>
        private void ThumbnailsView_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selecting = true;
            try
            {
                SelectThumbnails(JobsManager.GetInstance());
            }
            finally
            {
                _selecting = false;
            }
        }

        private void SelectThumbnails(JobsManager jobsManager)
        {
            jobsManager.UnselectPages(jobsManager.SelectedPages());
            if (_thumbnailsView.SelectedItems.Count == 0)
                return;
            SortedList<int, List<int>> pages = new SortedList<int, List<int>>();
            foreach (ListViewItem item in _thumbnailsView.SelectedItems)
            {
                int[] id = (int[])item.Tag;
                if (!pages.ContainsKey(id[0]))
                    pages.Add(id[0], new List<int>());
                pages[id[0]].Add(id[1]);
            }
            ListViewItem current = _thumbnailsView.FocusedItem != null && _thumbnailsView.FocusedItem.Selected ? _thumbnailsView.FocusedItem : _thumbnailsView.SelectedItems[0];
            int[] pageId = (int[])current.Tag;
            jobsManager.SelectPages(pages);
            jobsManager.SetCurrent(pageId[0], pageId[1]);
        }

        private void ThumbnailsView_KeyDown(object sender, KeyEventArgs e)
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            e.Handled = true;
            switch (e.KeyData)
            {
                case Keys.Home:
                    jobsManager.MoveToTopOfBatch();
                    break;
                case Keys.End:
                    jobsManager.MoveToBottomOfBatch();
                    break;
                case Keys.Left:
                    jobsManager.MoveToPrevPage();
                    break;
                case Keys.Right:
                    jobsManager.MoveToNextPage();
                    break;
                case Keys.PageUp:
                    jobsManager.MoveToPrevDoc();
                    break;
                case Keys.PageDown:
                    jobsManager.MoveToNextDoc();
                    break;
                case Keys.Control | Keys.A:
                    jobsManager.SelectAll();
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }

        private void JobsManager_Changed(object sender, EventArgs e)
        {
            RefreshViewers();
        }

        private bool _drawZoneMode;
        private bool _drawingZone;
        private Point _zoneStart;
        private Rectangle _zoneDrawn;

        /// <summary>
        /// In draw-zone mode a rectangle dragged on the current page becomes the zone of the
        /// current index field.
        /// </summary>
        public bool DrawZoneMode
        {
            get { return _drawZoneMode; }
            set
            {
                _drawZoneMode = value;
                if (_pageView != null)
                    _pageView.Cursor = value ? Cursors.Cross : Cursors.Default;
            }
        }

        private void DrawZone_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_drawZoneMode || e.Button != MouseButtons.Left || _pageView.Image == null)
                return;
            _drawingZone = true;
            _zoneStart = e.Location;
            _zoneDrawn = Rectangle.Empty;
        }

        private void DrawZone_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_drawingZone)
                return;
            _zoneDrawn = Rectangle.FromLTRB(Math.Min(_zoneStart.X, e.X), Math.Min(_zoneStart.Y, e.Y), Math.Max(_zoneStart.X, e.X), Math.Max(_zoneStart.Y, e.Y));
            _pageView.Invalidate();
        }

        private void DrawZone_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_drawingZone)
                return;
            Rectangle drawn = _zoneDrawn;
            _drawingZone = false;
            _zoneDrawn = Rectangle.Empty;
            _pageView.Invalidate();
            Image image = _pageView.Image;
            if (drawn.Width < 2 || drawn.Height < 2 || image == null)
                return;

            // The page is drawn zoomed and centred in the viewer.
            double scale = Math.Min((double)_pageView.ClientSize.Width / image.Width, (double)_pageView.ClientSize.Height / image.Height);
            double left = (_pageView.ClientSize.Width - image.Width * scale) / 2;
            double top = (_pageView.ClientSize.Height - image.Height * scale) / 2;
            Rectangle zone = Rectangle.FromLTRB((int)((drawn.Left - left) / scale), (int)((drawn.Top - top) / scale),
                                                (int)((drawn.Right - left) / scale), (int)((drawn.Bottom - top) / scale));
            zone.Intersect(new Rectangle(Point.Empty, image.Size));
            if (zone.IsEmpty)
                return;
            try
            {
                JobsManager.GetInstance().SetCurrentIndexFieldZone(zone, false);
            }
            catch (EclipseCommonException ex)
            {
                EclipseMessageBox.ShowMessage(ex.Message);
            }
        }

        private void DrawZone_Paint(object sender, PaintEventArgs e)
        {
            if (_drawingZone)
            {
                using (Pen pen = new Pen(Color.Red) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    e.Graphics.DrawRectangle(pen, _zoneDrawn);
            }
        }

        #endregion
    }
}
