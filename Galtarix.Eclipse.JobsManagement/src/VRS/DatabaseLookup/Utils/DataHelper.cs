using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.VRS.UI.Common.DatabaseLookup.Utils
{
    /// <summary>
    /// Small helpers over lookup sources and the rows read from them.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// True when the source's active table has no rows loaded.
        /// </summary>
        public static bool DataSourceIsEmpty(DataSourceObject dataSource)
        {
            return dataSource == null || dataSource.ActiveTable == null ||
                   dataSource.ActiveTable.Data == null || dataSource.ActiveTable.Data.Rows.Count == 0;
        }

        /// <summary>
        /// The rows of the active table whose index column equals the value: from the rows loaded
        /// (a Local table), else read from the source; null when the source names no table or
        /// index column.
        /// </summary>
        public static DataTable GetExistedFieldDataTable(string value, DataSourceObject dataSource)
        {
            if (dataSource == null || dataSource.ActiveTable == null || string.IsNullOrEmpty(dataSource.ActiveTable.IndexField))
            {
                return null;
            }
            if (!DataSourceIsEmpty(dataSource))
            {
                DataTable rows = dataSource.ActiveTable.Data.Clone();
                int index = dataSource.ActiveTable.FindItemExaclty(value);
                if (index >= 0)
                {
                    rows.ImportRow(dataSource.ActiveTable.Data.Rows[index]);
                }
                return rows;
            }
            return DataObjectController.Instance().SelectRows(dataSource, dataSource.ActiveTable.IndexField, value);
        }

        /// <summary>
        /// One line per row holding the named columns, tab separated; a missing table gives an
        /// empty string.
        /// </summary>
        public static string ParseFromDataTableToString(DataTable data, string[] colNames)
        {
            if (data == null)
            {
                return string.Empty;
            }
            IEnumerable<string> lines = data.Rows.Cast<DataRow>()
                .Select(row => string.Join("\t", colNames.Select(c => Convert.ToString(row[c]))));
            return string.Join(Environment.NewLine, lines);
        }
    }
}
