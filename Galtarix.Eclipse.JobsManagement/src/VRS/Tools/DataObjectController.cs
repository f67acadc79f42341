using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;

namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// Reads lookup tables from their ODBC source. Table and column names are quoted as the driver
    /// quotes identifiers; values are always passed as parameters.
    /// </summary>
    public class DataObjectController
    {
        private static readonly DataObjectController s_Instance = new DataObjectController();

        private DataObjectController()
        {
        }

        public static DataObjectController Instance()
        {
            return s_Instance;
        }

        /// <summary>
        /// Loads the index column and the other named columns of every row of the table into the
        /// source's active table. Returns false when the source names no table; a database error
        /// is thrown.
        /// </summary>
        public bool FillDataSource(DataSourceObject dataSource, string tableName, string indexField, string[] columns)
        {
            if (dataSource == null || dataSource.ActiveTable == null || string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(indexField))
            {
                return false;
            }
            using (OdbcConnection connection = Open(dataSource))
            {
                IEnumerable<string> names = new[] { indexField }.Concat(columns).Select(c => Quote(c, connection));
                string sql = string.Format("SELECT {0} FROM {1}", string.Join(", ", names), Quote(tableName, connection));
                using (OdbcCommand command = new OdbcCommand(sql, connection))
                {
                    dataSource.ActiveTable.SetData(Fill(command, tableName));
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the column names of the table into it. On failure the error is logged, and shown
        /// unless ignoreShowError, and false is returned.
        /// </summary>
        public bool GenerateTableSchema(DataSourceObject dataSource, TableObject table, bool ignoreShowError)
        {
            try
            {
                using (OdbcConnection connection = Open(dataSource))
                using (OdbcCommand command = new OdbcCommand(string.Format("SELECT * FROM {0} WHERE 1 = 0", Quote(table.Name, connection)), connection))
                using (OdbcDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    List<string> columns = new List<string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        columns.Add(reader.GetName(i));
                    }
                    table.Columns = columns;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                if (!ignoreShowError)
                {
                    EclipseMessageBox.ShowError(ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the rows of the source's active table whose column equals the value.
        /// </summary>
        internal DataTable SelectRows(DataSourceObject dataSource, string column, string value)
        {
            using (OdbcConnection connection = Open(dataSource))
            {
                string sql = string.Format("SELECT * FROM {0} WHERE {1} = ?", Quote(dataSource.ActiveTableName, connection), Quote(column, connection));
                using (OdbcCommand command = new OdbcCommand(sql, connection))
                {
                    command.Parameters.Add(new OdbcParameter("value", (object)value ?? DBNull.Value));
                    return Fill(command, dataSource.ActiveTableName);
                }
            }
        }

        private static OdbcConnection Open(DataSourceObject dataSource)
        {
            OdbcConnection connection = new OdbcConnection(dataSource.ConnectionString);
            connection.Open();
            return connection;
        }

        private static DataTable Fill(OdbcCommand command, string tableName)
        {
            DataTable table = new DataTable(tableName);
            using (OdbcDataAdapter adapter = new OdbcDataAdapter(command))
            {
                adapter.Fill(table);
            }
            return table;
        }

        private static string Quote(string identifier, OdbcConnection connection)
        {
            return new OdbcCommandBuilder().QuoteIdentifier(identifier, connection);
        }
    }
}
