/*
 * Keeps the index fields panel in step with the jobs manager's current document and field. Jobs
 * manager events and the panel's visibility changes all lead to RefreshPanel, which runs on the
 * window's thread. It rebuilds the rows through MakeRows only when the set of fields changes, then
 * fills in values, labels, enabled states, the error line and focus. Enter in an editor calls
 * SetIndexValue, which hands the value to the jobs manager and keeps any refusal for the next
 * refresh. Exit undoes the subscriptions the constructor made.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars.Docking;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The index fields panel (keys from image): a row per index field of the current document,
    /// its label and its value. Enter sets the value; a value refused is kept and its message
    /// shown, otherwise the next field is current. Shown, the indexing toolbar shows its document
    /// and incomplete field buttons.
    /// </summary>
    public class KeyFromImageManager
    {
        private readonly MainForm.MainForm _mainForm;
        private readonly DockPanel _panel;
        private readonly TableLayoutPanel _rows = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly Label _error = new Label { Dock = DockStyle.Bottom, Height = 60, ForeColor = Color.DarkRed };
        /// <summary>
        /// _fields and _editors are parallel arrays indexed by row position, and MakeRows replaces
        /// them together.
        /// </summary>
        private IndexField[] _fields = new IndexField[0];
        private Control[] _editors = new Control[0];
        /// <summary>
        /// A key built from each field's Id, FieldType and available values; the rows are made
        /// again only when it differs.
        /// </summary>
        private string _fieldsShown;
        /// <summary>
        /// Number of the document last shown, 0 when none, so a move to another document can be
        /// detected.
        /// </summary>
        private int _documentShown;
        /// <summary>
        /// Message of the last refused value. It is shown instead of the document's error until a
        /// value is accepted or the document changes.
        /// </summary>
        private string _refusal;
        /// <summary>
        /// True while a refresh is queued on the window's thread, so requests made before it runs
        /// queue nothing more.
        /// </summary>
        private bool _refreshPending;
        /// <summary>
        /// Set when the jobs manager's current field changes, so the next refresh moves focus to
        /// that field's editor.
        /// </summary>
        private bool _focusPending;

        public KeyFromImageManager(MainForm.MainForm mainForm)
        {
            _mainForm = mainForm;
            _panel = mainForm.GetDockPanel(EclipseDockPanelID.KeyFromImage);
            _rows.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _rows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _panel.ControlContainer.Controls.AddRange(new Control[] { _rows, _error });
            // The panel starts hidden; the handler added next reacts whenever it is shown or
            // hidden.
            _panel.Visibility = DockVisibility.Hidden;
            _panel.VisibleChanged += Panel_VisibleChanged;
            FollowJobsManager(true);
        }

        private static JobsManager JobsManager
        {
            get { return JobsManager.GetInstance(); }
        }

        public void Exit()
        {
            _panel.VisibleChanged -= Panel_VisibleChanged;
            FollowJobsManager(false);
        }

        private void FollowJobsManager(bool follow)
        {
            if (follow)
            {
                JobsManager.CurrentJobChanged += JobsManager_Changed;
                JobsManager.CurrentBatchChanged += JobsManager_Changed;
                JobsManager.CurrentDocumentChanged += JobsManager_Changed;
                JobsManager.DocumentsChanged += JobsManager_Changed;
                JobsManager.IndexFieldsListChanged += JobsManager_Changed;
                JobsManager.CurrentIndexFieldChanged += JobsManager_CurrentIndexFieldChanged;
                JobsManager.CurrentIndexFieldSettingsChanged += JobsManager_Changed;
                JobsManager.IndexValueChanged += JobsManager_Changed;
            }
            else
            {
                JobsManager.CurrentJobChanged -= JobsManager_Changed;
                JobsManager.CurrentBatchChanged -= JobsManager_Changed;
                JobsManager.CurrentDocumentChanged -= JobsManager_Changed;
                JobsManager.DocumentsChanged -= JobsManager_Changed;
                JobsManager.IndexFieldsListChanged -= JobsManager_Changed;
                JobsManager.CurrentIndexFieldChanged -= JobsManager_CurrentIndexFieldChanged;
                JobsManager.CurrentIndexFieldSettingsChanged -= JobsManager_Changed;
                JobsManager.IndexValueChanged -= JobsManager_Changed;
            }
        }

        private void JobsManager_Changed(object sender, EventArgs e)
        {
            RefreshPanel();
        }

        private void JobsManager_CurrentIndexFieldChanged(object sender, EventArgs e)
        {
            // Only a change of current field asks for focus; other events refresh without pulling
            // focus into the panel.
            _focusPending = true;
            RefreshPanel();
        }

        /// <summary>
        /// The indexing toolbar shows its buttons while the panel shows.
        /// </summary>
        private void Panel_VisibleChanged(object sender, EventArgs e)
        {
            if (_panel.Visibility == DockVisibility.Hidden)
                _mainForm.UpdateUI_ShowScanProfileItems(true, true);
            RefreshPanel();
        }

        /// <summary>
        /// Shows the current document's index values, on the window's thread, once for a burst of
        /// changes; the rows are made again when the fields change.
        /// </summary>
        private void RefreshPanel()
        {
            // Off the window's thread, or with a refresh already queued, the work is deferred, and
            // at most one call is queued. The queued lambda clears the flag before refreshing, so
            // a burst of events costs one refresh. A request from another thread before the form
            // has a handle is dropped.
            if (_mainForm.InvokeRequired || _refreshPending)
            {
                if (!_refreshPending && _mainForm.IsHandleCreated)
                {
                    _refreshPending = true;
                    _mainForm.BeginInvoke(new MethodInvoker(() => { _refreshPending = false; RefreshPanel(); }));
                }
                return;
            }

            DiskDocument document = JobsManager.CurrentDocument;
            // With no current document the field list is empty, so the rows are cleared and the
            // loop below never reads the null document.
            IndexField[] fields = document == null ? new IndexField[0] : JobsManager.CurrentJob.IndexFields;
            // Example: a choice-list field with values A and B contributes its Id, its FieldType
            // and "A;B". Label, required and read-only changes do not alter the key, since they
            // are reapplied on every refresh.
            string fieldsShown = string.Join("|", fields.Select(field => field.Id + " " + field.FieldType + " " + string.Join(";", field.AvailableValues)));
            if (fieldsShown != _fieldsShown)
                MakeRows(fields, fieldsShown);
            int documentNumber = document == null ? 0 : document.Number;
            // Moving to another document drops the kept refusal, which belongs to the old
            // document.
            bool otherDocument = documentNumber != _documentShown;
            if (otherDocument)
                _refusal = null;
            _documentShown = documentNumber;

            for (int i = 0; i < fields.Length; i++)
            {
                _rows.GetControlFromPosition(0, i).Text = fields[i].Label + (fields[i].Required ? " *" : string.Empty);
                // An editor that has focus keeps its text unless the document changed, so
                // refreshes from other events do not erase the user's typing. A missing value
                // shows as empty.
                if (otherDocument || !_editors[i].Focused)
                    _editors[i].Text = document.GetIndexValueData(fields[i].Id).Value ?? string.Empty;
                // An editor is disabled only when its field is both ReadOnly and ReadOnlyEnabled.
                _editors[i].Enabled = !(fields[i].ReadOnly && fields[i].ReadOnlyEnabled);
            }
            // A kept refusal takes precedence over the jobs manager's error message for the
            // document.
            _error.Text = document == null ? string.Empty : _refusal ?? JobsManager.GetCurrentDocumentErrorMessage();

            if (_panel.Visibility != DockVisibility.Hidden)
                _mainForm.UpdateUI_ShowKFIItems();
            int position = JobsManager.CurrentIndexFieldPosition;
            // Focus moves only when a field change asked for it or the rows already hold focus,
            // the panel is visible, and the position is within the editors; a position of -1, for
            // example, is ignored.
            if ((_focusPending || _rows.ContainsFocus) && _panel.Visible && position >= 0 && position < _editors.Length)
                _editors[position].Focus();
            // Cleared in every case, so a focus request is never carried over to a later refresh.
            _focusPending = false;
        }

        private void MakeRows(IndexField[] fields, string fieldsShown)
        {
            _rows.SuspendLayout();
            // Disposing each old control also removes it from _rows; the ToArray copy lets the
            // loop run while the collection shrinks.
            foreach (Control control in _rows.Controls.Cast<Control>().ToArray())
                control.Dispose();
            _rows.RowStyles.Clear();
            // One row per field plus a last filler row. The filler takes the percent style added
            // at the end, so the field rows keep their natural height at the top.
            _rows.RowCount = fields.Length + 1;
            _editors = new Control[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                // A copy of i made for each iteration, so each editor's handlers keep their own
                // row rather than sharing the loop variable.
                int position = i;
                Control editor;
                if (fields[i].FieldType == IndexFieldInfo.Type.ChoiceList)
                {
                    ComboBox comboBox = new ComboBox();
                    comboBox.Items.AddRange(fields[i].AvailableValues.Cast<object>().ToArray());
                    editor = comboBox;
                }
                else
                    editor = new TextBox();
                editor.Dock = DockStyle.Fill;
                editor.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        // SuppressKeyPress keeps the Enter key from also being handled by the
                        // editor itself.
                        e.SuppressKeyPress = true;
                        SetIndexValue(position);
                    }
                };
                // Focusing an editor makes its row the jobs manager's current field position.
                editor.Enter += (sender, e) => JobsManager.SetCurrentIndexFieldPosition(position);
                _rows.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                // Labels are created empty; RefreshPanel sets their text, so a label change needs
                // no rebuild.
                _rows.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                _rows.Controls.Add(editor, 1, i);
                _editors[i] = editor;
            }
            _rows.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            _rows.ResumeLayout();
            // _fields and _fieldsShown are updated only after the new rows exist, keeping them in
            // step with _editors.
            _fields = fields;
            _fieldsShown = fieldsShown;
        }

        /// <summary>
        /// Sets the value of a row's field in the current document, checked by the field's rules
        /// and, for a lookup field, against its table.
        /// </summary>
        private void SetIndexValue(int position)
        {
            IndexField field = _fields[position];
            string value = _editors[position].Text;
            try
            {
                // The jobs manager refuses a value by throwing, so the steps after this call run
                // only for an accepted value.
                JobsManager.SetIndexValue(field.Id, value, 100, true);
                // The lookup check runs after the value has been set; a DbException from it is
                // kept and shown like any other refusal.
                if (field.DataSource != null)
                    JobsManager.CurrentDocument.ValidateMatchingRowValue(field.Id, value, true);
                _refusal = null;
                // Moves to the next row, held at the last: with three fields, Enter on position 2
                // gives Math.Min(3, 2) = 2.
                JobsManager.SetCurrentIndexFieldPosition(Math.Min(position + 1, _fields.Length - 1));
            }
            catch (EclipseCommonException ex)
            {
                _refusal = ex.Message;
            }
            catch (DbException ex)
            {
                _refusal = ex.Message;
            }
            // The refresh shows the refusal or the document's error message, and moves focus if
            // the current field has changed.
            RefreshPanel();
        }
    }
}
