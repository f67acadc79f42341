using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// An index field of a job: its stored definition (IndexFieldInfo), the rules a value is
    /// checked by, how its default value is worked out for a document, and its database lookup.
    /// </summary>
    public class IndexField : IIndexField, Galtarix.EclipseModule.IndexField
    {
        private readonly IndexFieldInfo _info;
        private ReadOnlyCollection<string> _availableValues;
        private List<string> _elementMask;

        public IndexField(IndexFieldInfo info)
        {
            _info = info;
            _availableValues = new ReadOnlyCollection<string>(info.AvailableValues ?? new List<string>());
            CachedOdbcIndexValues = new Dictionary<string, string>();
        }

        public IndexField(string label) : this(new IndexFieldInfo { Label = label })
        {
        }

        public IndexFieldInfo IndexFieldInfo { get { return _info; } }

        public Guid Id { get { return _info.Id; } }

        public string Label { get { return _info.Label; } set { _info.Label = value; } }

        public string Name { get { return Label; } }

        public IndexFieldInfo.Type FieldType { get { return _info.FieldType; } set { _info.FieldType = value; } }

        public string Format { get { return _info.Format; } set { _info.Format = value ?? String.Empty; } }

        public string Default { get { return _info.Default; } set { _info.Default = value ?? String.Empty; } }

        public bool Required { get { return _info.Required; } set { _info.Required = value; } }

        public bool ReadOnly { get { return _info.ReadOnly; } set { _info.ReadOnly = value; } }

        /// <summary>
        /// Whether the read-only setting is in force; a read-only field is then skipped when
        /// indexing.
        /// </summary>
        public bool ReadOnlyEnabled { get; set; } = true;

        public bool Sticky { get { return _info.Sticky; } set { _info.Sticky = value; } }

        /// <summary>
        /// Whether a sticky value is carried to the next document; set again after each change
        /// of the field's settings.
        /// </summary>
        public bool StickyEnabled { get; set; } = true;

        public int MinimumLength { get { return _info.MinimumLength; } set { _info.MinimumLength = value; } }

        public bool ShowInDocTitle { get { return _info.ShowInDocTitle; } set { _info.ShowInDocTitle = value; } }

        public int OnPage { get { return _info.OnPage; } set { _info.OnPage = value; } }

        public Point Offset { get { return _info.Offset; } set { _info.Offset = value; } }

        public int ZoomScale { get { return _info.ZoomScale; } set { _info.ZoomScale = value; } }

        public OCRZoneInfo ZoneInfo { get { return _info.ZoneInfo; } set { _info.ZoneInfo = value; } }

        public bool RequiredUpdateOCR { get { return _info.RequiredUpdateOCR; } }

        public ReadOnlyCollection<string> AvailableValues
        {
            get { return _availableValues; }
            set
            {
                _availableValues = value ?? new ReadOnlyCollection<string>(new List<string>());
                _info.AvailableValues = new List<string>(_availableValues);
            }
        }

        public bool ChoiceListDbLookUp { get { return _info.ChoiceListDbLookUp; } set { _info.ChoiceListDbLookUp = value; } }

        public LoadTableType LoadType { get { return _info.LoadType; } set { _info.LoadType = value; } }

        public bool IsDBLookup { get { return FieldType == IndexFieldInfo.Type.DbLookup; } }

        public DataSourceObject DataSource { get { return _info.DataSource; } set { _info.DataSource = value; } }

        /// <summary>
        /// Values of the database row last looked up for the field, by column name.
        /// </summary>
        public Dictionary<string, string> CachedOdbcIndexValues { get; private set; }

        /// <summary>
        /// The default-value elements offered for the field's type.
        /// </summary>
        public IList<string> ElementMask { get { return _elementMask; } }

        #region The field as a release script sees it

        public int SqlType { get { return FieldType == IndexFieldInfo.Type.ODBC ? (int)SqlDbType.NVarChar : (int)SqlDbType.VarChar; } }

        public int Length { get { return Math.Max(MinimumLength, 255); } }

        public int NumericPrecision { get { return 0; } }

        public int NumericScale { get { return 0; } }

        #endregion

        #region Checking values

        /// <summary>
        /// Checks a value by the field's rules: a required field must have a value, a value must
        /// be at least the minimum length, a choice list value must be one of the available values
        /// and a REGEX value must match the format. With throwException a broken rule throws,
        /// with its message; otherwise false is returned.
        /// </summary>
        public bool CheckValue(string value, bool checkRequired, bool throwException)
        {
            IndexingExceptionEnum? error = null;
            if (String.IsNullOrEmpty(value))
            {
                if (checkRequired && Required)
                    error = IndexingExceptionEnum.RequiredValueMissing;
            }
            else if (value.Length < MinimumLength)
                error = IndexingExceptionEnum.ValueTooShort;
            else if (FieldType == IndexFieldInfo.Type.ChoiceList && AvailableValues.Count > 0 && !AvailableValues.Contains(value))
                error = IndexingExceptionEnum.ValueNotInList;
            else if (FieldType == IndexFieldInfo.Type.REGEX && !String.IsNullOrEmpty(Format) && !Regex.IsMatch(value, "^(?:" + Format + ")$"))
                error = IndexingExceptionEnum.ValueDoesNotMatchFormat;

            if (error == null)
                return true;
            if (throwException)
                throw ExceptionFactory.CreateException(error.Value, new Dictionary<IndexingExceptionParamEnum, object>
                {
                    { IndexingExceptionParamEnum.FieldName, Label },
                    { IndexingExceptionParamEnum.MinimumLength, MinimumLength },
                    { IndexingExceptionParamEnum.Format, Format },
                });
            return false;
        }

        public bool CheckValue(string value, bool throwException)
        {
            return CheckValue(value, true, throwException);
        }

        public void ValidateValue(string value)
        {
            CheckValue(value, true, true);
        }

        /// <summary>
        /// A label may not be empty, nor hold the bracket characters that mark default-value
        /// elements.
        /// </summary>
        public void ValidateLabel(string value)
        {
            if (String.IsNullOrEmpty(value) || value.Trim().Length == 0 || value.IndexOfAny(new[] { '[', ']' }) >= 0)
                throw ExceptionFactory.CreateException(IndexingExceptionEnum.InvalidFieldName,
                    new Dictionary<IndexingExceptionParamEnum, object> { { IndexingExceptionParamEnum.FieldName, value } });
        }

        #endregion

        #region Default values

        /// <summary>
        /// Works the default value out for a document: each element is replaced by what it names
        /// for that document. pageNumbers gets the pages the value was read from.
        /// </summary>
        public string CalculateDefaultValue(DiskDocument document, out List<int> pageNumbers)
        {
            pageNumbers = new List<int>();
            string result = Default;
            foreach (System.Text.RegularExpressions.Match element in DefaultIndexValue.Elements(Default))
            {
                string name = element.Groups["name"].Value;
                int n = element.Groups["n"].Success ? Int32.Parse(element.Groups["n"].Value) : 1;
                int page = element.Groups["page"].Success ? Int32.Parse(element.Groups["page"].Value) : 1;
                string value;
                switch (name)
                {
                    case DefaultIndexValue.Date:
                        value = document.ScanDateTime().ToString(String.IsNullOrEmpty(Format) ? "d" : Format, CultureInfo.CurrentCulture);
                        break;
                    case DefaultIndexValue.Time:
                        value = document.ScanDateTime().ToString("t", CultureInfo.CurrentCulture);
                        break;
                    case DefaultIndexValue.DocumentNumber:
                        value = document.Number.ToString(CultureInfo.InvariantCulture);
                        break;
                    case DefaultIndexValue.PageCount:
                        value = document.PageCount.ToString(CultureInfo.InvariantCulture);
                        break;
                    case DefaultIndexValue.Barcode:
                        value = document.GetBarCodeValue(n, page);
                        pageNumbers.Add(page);
                        break;
                    case DefaultIndexValue.BarcodeType:
                        value = document.GetBarCodeTypeName(n, page);
                        pageNumbers.Add(page);
                        break;
                    case DefaultIndexValue.Imprinted:
                        value = document.GetImprintedValue(page);
                        pageNumbers.Add(page);
                        break;
                    default:
                        if (name != document.OfBatch.OfJob.DefaultIndexValue.Odbc)
                            continue;
                        string column = element.Groups["column"].Value.Trim();
                        if (!document.OdbcIndexValues.TryGetValue(column, out value))
                            CachedOdbcIndexValues.TryGetValue(column, out value);
                        break;
                }
                result = result.Replace(element.Value, value ?? String.Empty);
            }
            return result;
        }

        /// <summary>
        /// True when the default value takes columns of the database row.
        /// </summary>
        public bool HasDbReference(string odbc)
        {
            foreach (System.Text.RegularExpressions.Match element in DefaultIndexValue.Elements(Default))
            {
                if (element.Groups["name"].Value == odbc)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Makes the element mask for the field's type: every field may take the dates, times,
        /// counts, barcodes and imprinted values; a lookup field also the columns of its table.
        /// </summary>
        public void UpdateElementMask()
        {
            _elementMask = new List<string>
            {
                DefaultIndexValue.Date, DefaultIndexValue.Time, DefaultIndexValue.DocumentNumber, DefaultIndexValue.PageCount,
                DefaultIndexValue.Barcode, DefaultIndexValue.BarcodeType, DefaultIndexValue.Imprinted
            };
            if ((IsDBLookup || FieldType == IndexFieldInfo.Type.ODBC) && DataSource != null && DataSource.ActiveTable != null)
            {
                foreach (string column in DataSource.ActiveTable.Columns)
                    _elementMask.Add("ODBC " + column);
            }
        }

        #endregion

        #region Database lookup

        /// <summary>
        /// Checks that the value is in the lookup table's index column; with throwException a
        /// missing value throws. The row found fills the cached column values.
        /// </summary>
        public bool CheckMatchingRowValue(string value, bool throwException)
        {
            if (DataSource == null || DataSource.ActiveTable == null)
                return true;
            DataTable table = DataHelper.GetExistedFieldDataTable(value, DataSource);
            if (table != null && table.Rows.Count > 0)
            {
                CachedOdbcIndexValues.Clear();
                foreach (DataColumn column in table.Columns)
                    CachedOdbcIndexValues[column.ColumnName] = Convert.ToString(table.Rows[0][column], CultureInfo.CurrentCulture);
                return true;
            }
            if (throwException)
                throw ExceptionFactory.CreateException(IndexingExceptionEnum.ValueNotInList, new Dictionary<IndexingExceptionParamEnum, object>
                {
                    { IndexingExceptionParamEnum.FieldName, Label },
                });
            return false;
        }

        public bool IsDataTableCached()
        {
            return DataSource != null && DataSource.ActiveTable != null && DataSource.ActiveTable.Data != null;
        }

        public void RefreshDataSource()
        {
            if (DataSource != null && DataSource.ActiveTable != null)
                DataObjectController.Instance().FillDataSource(DataSource, DataSource.ActiveTableName, DataSource.ActiveTable.IndexField, new string[0]);
        }

        public void ClearCachedDataTable()
        {
            if (DataSource != null && DataSource.ActiveTable != null)
                DataSource.ActiveTable.SetData(null);
            CachedOdbcIndexValues.Clear();
        }

        /// <summary>
        /// Offers the columns of the lookup table as default-value elements.
        /// </summary>
        public void CreateDefaultValueOdbc()
        {
            UpdateElementMask();
        }

        #endregion
    }
}
