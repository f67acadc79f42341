/*
 * Wires the Index Setup ribbon commands to JobsManager's current index field and keeps those items
 * showing that field's settings. Each command is registered with Add and an enabling condition.
 * Editor items forward their changed value, and menu buttons pass their caption through the shared
 * _element field for the length of one Execute. UpdateUI_IndexSetup runs as an update step and
 * writes the field's settings back into the items while _showingIndexField is set, so those writes
 * don't run the commands again. It also builds the default value submenus from the job's element
 * mask and the columns of its lookup tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The index setup commands (the current index field and each of its settings), the default
    /// value elements, the database lookup setup, the Key from Image panel and the indexing
    /// toolbar's document and incomplete field buttons.
    /// </summary>
    public partial class RibbonBarManager
    {
        /// <summary>
        /// Caption of the format menu button that asks for a format instead of applying its own
        /// text. The format command compares _element against it.
        /// </summary>
        private const string CustomFormat = "Custom...";
        /// <summary>
        /// Menu links made by AddElements, keyed by caption. A caption is added only once across
        /// all submenus. Captions beginning with '[' are default value elements, and
        /// UpdateUI_IndexSetup toggles their visibility.
        /// </summary>
        private readonly Dictionary<string, BarItemLink> _elements = new Dictionary<string, BarItemLink>();
        /// <summary>
        /// The current culture's date and time patterns, without duplicates, offered in the format
        /// combo box.
        /// </summary>
        private readonly List<string> _formats = new List<string>();
        private readonly ListBox _indexFieldsList = new ListBox { Dock = DockStyle.Fill };
        /// <summary>
        /// True only inside UpdateUI_IndexSetup. The editor handlers and the fields list handler
        /// check it.
        /// </summary>
        private bool _showingIndexField;
        /// <summary>
        /// Caption of the menu button being clicked. It is set only around Execute in AddElements
        /// and is null at all other times, so commands that read it must handle null.
        /// </summary>
        private string _element;

        partial void AddIndexCommands()
        {
            Func<bool> hasField = () => JobsManager.CurrentIndexField != null;
            Add(EclipseRibbonItemID.barButtonItemIndexSetupNewIndexField, JobsManager.NewIndexField, JobsManager.NewIndexFieldAllowed);
            Add(EclipseRibbonItemID.barButtonItemIndexSetupDeleteIndexField, JobsManager.DeleteCurrentIndexField, hasField);
            // Each run flips the current field's Sticky flag.
            Add(EclipseRibbonItemID.barButtonItemIndexSetupStickyValue, () => JobsManager.SetCurrentIndexFieldSticky(!JobsManager.CurrentIndexField.Sticky), hasField);
            Add(EclipseRibbonItemID.barButtonItemChoiceDefaultItems, AvailableValuesDialog, () => IsCurrentIndexField(IndexFieldInfo.Type.ChoiceList));
            Add(EclipseRibbonItemID.barButtonItemIndexSetupTypeSetup, DatabaseLookupDialog, () => IsCurrentIndexField(IndexFieldInfo.Type.DbLookup) || IsCurrentIndexField(IndexFieldInfo.Type.ODBC));
            // Appends the clicked caption to the current default instead of replacing it: with
            // default "A-" and caption "[X]", the default becomes "A-[X]".
            Add(EclipseRibbonItemID.barSubItemIndexSetupDefaultSetup, () => JobsManager.SetCurrentIndexFieldDefault(JobsManager.CurrentIndexField.Default + _element), hasField);
            // A date or time pattern is applied as it is. Custom... opens a dialog, and a
            // cancelled dialog keeps the current format. When _element is null, as when the
            // command runs without a menu click, the current format is set again.
            Add(EclipseRibbonItemID.barSubItemIndexFieldFormatSetup, () => JobsManager.SetCurrentIndexFieldFormat(_element != CustomFormat ? _element ?? JobsManager.CurrentIndexField.Format
                : InputDialog.Ask(Owner, "Format", "Format of the index field:", JobsManager.CurrentIndexField.Format) ?? JobsManager.CurrentIndexField.Format), hasField);
            // Passes the fields list's selected index to JobsManager. The list's selection handler
            // below runs this command.
            Add(EclipseRibbonItemID.barEditItemIndexSetupFields, () => JobsManager.SetCurrentIndexFieldPosition(_indexFieldsList.SelectedIndex), hasField);
            Add(EclipseRibbonItemID.barButtonItemIndexKeyfromImage, KeyFromImage, () => JobsManager.CurrentJob != null);

            AddEdit(EclipseRibbonItemID.barEditItemIndexSetupEntryLabel, value => JobsManager.SetCurrentIndexFieldLabel(Convert.ToString(value)));
            // A value that isn't an IndexFieldInfo.Type, such as null from a cleared combo box,
            // keeps the field's current type.
            AddEdit(EclipseRibbonItemID.barEditItemIndexSetupType, value => JobsManager.SetCurrentIndexFieldType(value is IndexFieldInfo.Type ? (IndexFieldInfo.Type)value : JobsManager.CurrentIndexField.FieldType));
            AddEdit(EclipseRibbonItemID.barEditItemIndexSetupEntryDefault, value => JobsManager.SetCurrentIndexFieldDefault(Convert.ToString(value)));
            AddEdit(EclipseRibbonItemID.barEditItemIndexFieldFormat, value => JobsManager.SetCurrentIndexFieldFormat(Convert.ToString(value)));
            // Equals(value, true) counts null and any non-boolean value as false.
            AddEdit(EclipseRibbonItemID.barCheckEditIndexFieldRequired, value => JobsManager.SetCurrentIndexFieldRequired(Equals(value, true)));
            AddEdit(EclipseRibbonItemID.barEditItemIndexSetupEntryReadOnly, value => JobsManager.SetCurrentIndexFieldReadOnly(Equals(value, true)));
            AddEdit(EclipseRibbonItemID.barEditItemCheckIndexSetupShowInDocTitle, value => JobsManager.SetCurrentIndexFieldShowInDocTitle(Equals(value, true)));
            // Convert.ToInt32 gives 0 for null and throws on text that isn't a number.
            AddEdit(EclipseRibbonItemID.barEditItemSpinIndexSetupMinLength, value => JobsManager.SetCurrentIndexFieldMinimumLength(Convert.ToInt32(value)));
            AddEdit(EclipseRibbonItemID.barEditItemIndexSetupIndexLocatedOnPage, value => JobsManager.SetCurrentIndexFieldOnPage(Convert.ToInt32(value)));

            // The indexing toolbar's document buttons are joined with the documents (Pages part).
            Add(EclipseRibbonItemID.barButtonItemKFINextIncompleteIndexField, NextIncompleteIndexField, () => JobsManager.CurrentBatch != null);

            // The combo box lists the enum values themselves, which the type command tests with
            // "is".
            RepositoryItemComboBox types = ComboBoxOf(EclipseRibbonItemID.barEditItemIndexSetupType);
            if (types != null)
                types.Items.AddRange(Enum.GetValues(typeof(IndexFieldInfo.Type)).Cast<object>().ToArray());
            DateTimeFormatInfo formats = CultureInfo.CurrentCulture.DateTimeFormat;
            // The date and time arrays may share patterns. Distinct drops them from _formats, and
            // AddElements skips a caption it has already used.
            string[] dates = formats.GetAllDateTimePatterns('d').Concat(formats.GetAllDateTimePatterns('D')).ToArray();
            string[] times = formats.GetAllDateTimePatterns('t').Concat(formats.GetAllDateTimePatterns('T')).ToArray();
            _formats.AddRange(dates.Concat(times).Distinct());
            // Both validation submenus run the format command, so clicking a pattern sets it as
            // the field's format. A pattern already added under Dates is skipped under Time,
            // because _elements is keyed by caption alone.
            AddElements(EclipseRibbonItemID.barSubItemIndexSetupValidationDates, EclipseRibbonItemID.barSubItemIndexFieldFormatSetup, dates);
            AddElements(EclipseRibbonItemID.barSubItemIndexSetupValidationTime, EclipseRibbonItemID.barSubItemIndexFieldFormatSetup, times);
            AddElements(EclipseRibbonItemID.barSubItemIndexFieldFormatSetup, EclipseRibbonItemID.barSubItemIndexFieldFormatSetup, new[] { CustomFormat });

            // Without this popup, the list and the Move buttons never appear, but the fields list
            // command stays registered.
            PopupContainerControl fieldsPopup = _ribbonForm.GetPopupContainerControlIndexFields();
            if (fieldsPopup != null)
            {
                Button up = new Button { Text = "Move Up", Dock = DockStyle.Bottom };
                Button down = new Button { Text = "Move Down", Dock = DockStyle.Bottom };
                // Moves the current field one position up or down.
                up.Click += (sender, e) => MoveIndexField(-1);
                down.Click += (sender, e) => MoveIndexField(1);
                fieldsPopup.Controls.AddRange(new Control[] { _indexFieldsList, up, down });
                _indexFieldsList.SelectedIndexChanged += (sender, e) =>
                {
                    // SelectedIndex is -1 when the list is cleared. Neither that nor selections
                    // made while the list is being filled run the command.
                    if (!_showingIndexField && _indexFieldsList.SelectedIndex >= 0)
                        Execute(EclipseRibbonItemID.barEditItemIndexSetupFields);
                };
            }
            AddUpdate(UpdateUI_IndexSetup);
        }

        /// <summary>
        /// Joins an editor item: a value the user gives it is handed to set, as its command.
        /// </summary>
        private void AddEdit(EclipseRibbonItemID ribbonItemID, Action<object> set)
        {
            // Items that are missing or not editors are skipped, and no command is registered for
            // them.
            BarEditItem item = _ribbonForm.GetRibbonItem(ribbonItemID) as BarEditItem;
            if (item == null)
                return;
            // The command reads EditValue when it runs, so it takes whatever the editor holds at
            // that moment.
            Add(ribbonItemID, () => set(item.EditValue), () => JobsManager.CurrentIndexField != null);
            item.EditValueChanged += (sender, e) =>
            {
                if (!_showingIndexField)
                    Execute(ribbonItemID);
            };
        }

        /// <summary>
        /// Fills a submenu with items that each hand their text to the command of commandID.
        /// </summary>
        private void AddElements(EclipseRibbonItemID subItemID, EclipseRibbonItemID commandID, IEnumerable<string> texts)
        {
            BarSubItem subItem = _ribbonForm.GetRibbonItem(subItemID) as BarSubItem;
            if (subItem == null)
                return;
            // Captions already used in any submenu are skipped, so one text never gets two links
            // or two commands.
            foreach (string text in texts.Distinct())
            {
                if (_elements.ContainsKey(text))
                    continue;
                BarButtonItem item = new BarButtonItem { Caption = text };
                item.ItemClick += (sender, e) =>
                {
                    // The caption reaches the command through _element. The finally block clears
                    // it even when the command throws, so a later Execute from elsewhere sees
                    // null.
                    _element = text;
                    try
                    {
                        Execute(commandID);
                    }
                    finally
                    {
                        _element = null;
                    }
                };
                // The link is kept, rather than the item, so its Visible can be set later.
                _elements[text] = subItem.ItemLinks.Add(item);
            }
        }

        private RepositoryItemComboBox ComboBoxOf(EclipseRibbonItemID ribbonItemID)
        {
            BarEditItem item = _ribbonForm.GetRibbonItem(ribbonItemID) as BarEditItem;
            return item == null ? null : item.Edit as RepositoryItemComboBox;
        }

        private bool IsCurrentIndexField(IndexFieldInfo.Type type)
        {
            return JobsManager.CurrentIndexField != null && JobsManager.CurrentIndexField.FieldType == type;
        }

        /// <summary>
        /// The offset is -1 or 1. UpdateUI runs even when no field is current, which refreshes the
        /// list.
        /// </summary>
        private void MoveIndexField(int by)
        {
            if (JobsManager.CurrentIndexField != null)
                JobsManager.MoveCurrentIndexFieldTo(JobsManager.CurrentIndexFieldPosition + by);
            UpdateUI();
        }

        /// <summary>
        /// Asks the values a choice list offers, separated by semicolons.
        /// </summary>
        private void AvailableValuesDialog()
        {
            // Values are shown joined with ';' and read back by splitting, trimming and dropping
            // empty entries: "a; b;;c " gives [a, b, c]. Cancel returns null, which changes
            // nothing.
            string values = InputDialog.Ask(Owner, "Default Choice Items", "Values, separated by ';':", string.Join(";", JobsManager.CurrentIndexField.AvailableValues));
            if (values != null)
                JobsManager.SetCurrentIndexFieldAvailableValues(values.Split(';').Select(value => value.Trim()).Where(value => value.Length > 0).ToList());
        }

        /// <summary>
        /// Asks where the current field's values are looked up: the ODBC connection, the table and
        /// its index column, and whether the table is loaded into the job (Local) or asked for each
        /// value (Remote). The table's columns become default value elements.
        /// </summary>
        private void DatabaseLookupDialog()
        {
            IndexField field = JobsManager.CurrentIndexField;
            // A field without a data source starts from an empty one, so the dialogs have defaults
            // to show.
            DataSourceObject source = field.DataSource ?? new DataSourceObject { ActiveTable = new TableObject() };
            string connection = InputDialog.Ask(Owner, "Database Lookup", "ODBC connection string:", source.ConnectionString);
            // Each question is asked only if the previous one wasn't cancelled. A cancel at any
            // step leaves the field untouched.
            string table = connection == null ? null : InputDialog.Ask(Owner, "Database Lookup", "Table:", source.ActiveTableName);
            string column = table == null ? null : InputDialog.Ask(Owner, "Database Lookup", "Index column:", source.ActiveTable.IndexField);
            if (column == null)
                return;
            // The answers go into a new source, and the field's old source stays in place until
            // every step below succeeds.
            source = new DataSourceObject { ConnectionString = connection, ActiveTable = new TableObject { Name = table, IndexField = column } };
            // A false result ends the dialog with the field unchanged.
            if (!DataObjectController.Instance().GenerateTableSchema(source, source.ActiveTable, false))
                return;
            bool local = EclipseMessageBox.ShowMessage("Load the whole table into the job (Local)?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
            try
            {
                // Only for Local is the table read now, with every column except the index column.
                // For Remote nothing is read here.
                if (local)
                    DataObjectController.Instance().FillDataSource(source, table, column, source.ActiveTable.Columns.Where(name => name != column).ToArray());
            }
            catch (System.Data.Common.DbException ex)
            {
                EclipseMessageBox.ShowError(ex.Message);
                return;
            }
            field.DataSource = source;
            field.LoadType = local ? LoadTableType.Local : LoadTableType.Remote;
            field.UpdateElementMask();
            JobsManager.SetCurrentIndexFieldAvailableValues(field.AvailableValues);
        }

        /// <summary>
        /// Shows or hides the index fields panel; shown, the documents of the batch get their
        /// default values.
        /// </summary>
        private void KeyFromImage()
        {
            DockPanel panel = _ribbonForm.GetDockPanel(EclipseDockPanelID.KeyFromImage);
            // The panel toggles: if hidden it becomes visible, and any other state becomes hidden.
            bool show = panel.Visibility == DockVisibility.Hidden;
            // Index values are set only when the panel is being shown and a batch is open, and
            // before the panel appears.
            if (show && JobsManager.CurrentBatch != null)
                JobsManager.SetAllIndexValues();
            panel.Visibility = show ? DockVisibility.Visible : DockVisibility.Hidden;
        }

        /// <summary>
        /// Goes to the next index field, in this document or a later one, whose value is missing
        /// or breaks its rules.
        /// </summary>
        private void NextIncompleteIndexField()
        {
            DiskDocument document = JobsManager.CurrentDocument;
            IndexField field = JobsManager.CurrentIndexField;
            // Without a current document there is nothing to search, so the method returns at
            // once.
            IndexField[] fields = document == null ? new IndexField[0] : JobsManager.CurrentJob.IndexFields;
            if (fields.Length == 0)
                return;
            // The search starts at the field after the current one, or at the first field when
            // none is current. IndexOf returns -1 for a field not in the array, which also gives
            // 0.
            int next = field == null ? 0 : Array.IndexOf(fields, field) + 1;
            // When the current field is the last one, Guid.Empty sends the search straight to the
            // later documents.
            Guid id = next < fields.Length ? document.GetNextIndexingFailureId(fields[next].Id, true) : Guid.Empty;
            // Each later document is searched from its first field until one has a failure or the
            // batch runs out. When the batch runs out, document becomes null and id stays
            // Guid.Empty, so the method returns below.
            while (id == Guid.Empty && (document = JobsManager.CurrentBatch.GetNextDocument(document.Number)) != null)
                id = document.GetNextIndexingFailureId(fields[0].Id, true);
            if (id == Guid.Empty)
                return;
            // A failure in another document makes that document current before the field is
            // selected.
            if (document != JobsManager.CurrentDocument)
                JobsManager.SetCurrent(document.Number, 1);
            JobsManager.SetCurrentIndexField(id, true);
        }

        /// <summary>
        /// Shows the current index field's settings in the Index Setup items, and the default value
        /// elements its type and the job's lookup tables offer.
        /// </summary>
        private void UpdateUI_IndexSetup()
        {
            IndexField field = JobsManager.CurrentIndexField;
            DiskJob job = JobsManager.CurrentJob;
            // The flag is set before any value, check or list change below and cleared in finally,
            // so the change handlers don't send these values back as commands.
            _showingIndexField = true;
            try
            {
                _indexFieldsList.Items.Clear();
                if (job != null)
                    _indexFieldsList.Items.AddRange(job.IndexFields.Select(indexField => (object)indexField.Label).ToArray());
                // This selection raises SelectedIndexChanged, which is ignored because the flag is
                // set.
                _indexFieldsList.SelectedIndex = field == null ? -1 : JobsManager.CurrentIndexFieldPosition;
                _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemIndexSetupFields, field == null ? string.Empty : field.Label);
                _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemIndexSetupEntryLabel, field == null ? string.Empty : field.Label);
                _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemIndexSetupType, field == null ? null : (object)field.FieldType);
                _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemIndexSetupEntryDefault, field == null ? string.Empty : field.Default);
                RepositoryItemComboBox formats = ComboBoxOf(EclipseRibbonItemID.barEditItemIndexFieldFormat);
                if (formats != null)
                {
                    formats.Items.Clear();
                    // The field's own format is added when it isn't one of the culture patterns,
                    // so a custom format still appears in the list.
                    formats.Items.AddRange(_formats.Concat(field == null ? new string[0] : new[] { field.Format }).Distinct().ToArray());
                }
                _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemIndexFieldFormat, field == null ? string.Empty : field.Format);
                _ribbonForm.SetCheck(EclipseRibbonItemID.barCheckEditIndexFieldRequired, field != null && field.Required);
                _ribbonForm.SetCheck(EclipseRibbonItemID.barEditItemIndexSetupEntryReadOnly, field != null && field.ReadOnly);
                _ribbonForm.SetCheck(EclipseRibbonItemID.barEditItemCheckIndexSetupShowInDocTitle, field != null && field.ShowInDocTitle);
                _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemSpinIndexSetupMinLength, field == null ? 0 : field.MinimumLength);
                RepositoryItemComboBox pages = ComboBoxOf(EclipseRibbonItemID.barEditItemIndexSetupIndexLocatedOnPage);
                if (pages != null)
                {
                    // Page choices run from 1 to the larger of the field's page and the document's
                    // page count. A field set to page 5 of a 3-page document still shows 5, and
                    // with neither present there is 1 page.
                    int pageCount = Math.Max(field == null ? 1 : field.OnPage, JobsManager.CurrentDocument == null ? 1 : JobsManager.CurrentDocument.PageCount);
                    pages.Items.Clear();
                    pages.Items.AddRange(Enumerable.Range(1, pageCount).Cast<object>().ToArray());
                }
                _ribbonForm.SetValue(EclipseRibbonItemID.barEditItemIndexSetupIndexLocatedOnPage, field == null ? null : (object)field.OnPage);
                BarButtonItem sticky = _ribbonForm.GetRibbonItem(EclipseRibbonItemID.barButtonItemIndexSetupStickyValue) as BarButtonItem;
                if (sticky != null)
                    sticky.Down = field != null && field.Sticky;
                BarButtonItem keyFromImage = _ribbonForm.GetRibbonItem(EclipseRibbonItemID.barButtonItemIndexKeyfromImage) as BarButtonItem;
                if (keyFromImage != null)
                    keyFromImage.Down = _ribbonForm.GetDockPanel(EclipseDockPanelID.KeyFromImage).Visibility != DockVisibility.Hidden;

                // The elements are the job's default value mask, followed by each column of every
                // field that has a lookup table, prefixed with the Odbc element and a space.
                List<string> elements = new List<string>();
                if (job != null && field != null)
                {
                    elements.AddRange(job.DefaultIndexValue.ElementMask);
                    foreach (IndexField lookup in job.IndexFields.Where(indexField => indexField.DataSource != null && indexField.DataSource.ActiveTable != null))
                        elements.AddRange(lookup.DataSource.ActiveTable.Columns.Select(column => job.DefaultIndexValue.Odbc + " " + column));
                }
                // Each element is wrapped in brackets and goes to the submenu
                // DefaultElementSubItem picks. AddElements skips captions made on earlier updates,
                // so links build up over time and are hidden, never removed.
                foreach (IGrouping<EclipseRibbonItemID, string> group in elements.Distinct().GroupBy(DefaultElementSubItem))
                    AddElements(group.Key, EclipseRibbonItemID.barSubItemIndexSetupDefaultSetup, group.Select(element => "[" + element + "]"));
                // Bracketed links whose element is no longer offered are hidden. After a lookup
                // field loses its table, its column links remain but become invisible.
                foreach (KeyValuePair<string, BarItemLink> element in _elements.Where(pair => pair.Key.StartsWith("[")))
                    element.Value.Visible = elements.Contains(element.Key.Trim('[', ']'));
            }
            finally
            {
                _showingIndexField = false;
            }
        }

        /// <summary>
        /// The submenu of the Default Value menu that offers an element.
        /// </summary>
        private static EclipseRibbonItemID DefaultElementSubItem(string element)
        {
            // Any element that isn't one of the fixed names, including the Odbc column elements,
            // goes to the Odbc submenu.
            switch (element)
            {
                case DefaultIndexValue.Date: return EclipseRibbonItemID.barSubItemIndexSetupDefaultDates;
                case DefaultIndexValue.Time: return EclipseRibbonItemID.barSubItemIndexSetupDefaultTimes;
                case DefaultIndexValue.DocumentNumber: return EclipseRibbonItemID.barSubItemIndexSetupDefaultDocumentNumbers;
                case DefaultIndexValue.PageCount: return EclipseRibbonItemID.barSubItemIndexSetupDefaultPageCounts;
                case DefaultIndexValue.Barcode: return EclipseRibbonItemID.barSubItemIndexSetupDefaultBarCodes;
                case DefaultIndexValue.BarcodeType: return EclipseRibbonItemID.barSubItemIndexSetupDefaultBarCodeTypes;
                case DefaultIndexValue.Imprinted: return EclipseRibbonItemID.barSubItemIndexSetupDefaultImprintedValues;
                default: return EclipseRibbonItemID.barSubItemIndexSetupDefaultOdbc;
            }
        }
    }
}
