using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using Galtarix.Eclipse.Base;

namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    /// <summary>
    /// A lookup table: its name, the column index values are matched against, the column that
    /// describes them, its columns once the schema is read, and the rows loaded from it.
    /// </summary>
    [Serializable]
    public class TableObject
    {
        public TableObject()
        {
            Columns = new List<string>();
        }

        public string Name { get; set; }

        /// <summary>
        /// The column an index value is looked up in.
        /// </summary>
        public string IndexField { get; set; }

        public string DescriptionField { get; set; }

        /// <summary>
        /// The table's column names, as DataObjectController.GenerateTableSchema read them.
        /// </summary>
        public List<string> Columns { get; set; }

        /// <summary>
        /// The rows loaded from the table; null when none are loaded. Not kept with the job.
        /// </summary>
        [XmlIgnore]
        public DataTable Data { get; set; }

        public void SetData(DataTable data)
        {
            Data = data;
        }

        /// <summary>
        /// Returns the index of the first loaded row whose IndexField column equals the value
        /// exactly (case included), or -1.
        /// </summary>
        public int FindItemExaclty(string value)
        {
            if (Data == null || string.IsNullOrEmpty(IndexField) || !Data.Columns.Contains(IndexField))
            {
                return -1;
            }
            for (int i = 0; i < Data.Rows.Count; i++)
            {
                if (string.Equals(Convert.ToString(Data.Rows[i][IndexField]), value, StringComparison.Ordinal))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the values of a loaded row keyed by column name (null values as empty
        /// strings); empty when there is no such row.
        /// </summary>
        public SimplifiedDictionary<string, string> ExtractRowValue(int index)
        {
            SimplifiedDictionary<string, string> values = new SimplifiedDictionary<string, string>();
            if (Data != null && index >= 0 && index < Data.Rows.Count)
            {
                foreach (DataColumn column in Data.Columns)
                {
                    values[column.ColumnName] = Convert.ToString(Data.Rows[index][column]);
                }
            }
            return values;
        }
    }
}
