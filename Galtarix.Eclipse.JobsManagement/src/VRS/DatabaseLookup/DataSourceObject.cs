using System;

namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    /// <summary>
    /// A database lookup source: an ODBC connection and the table lookups use.
    /// </summary>
    [Serializable]
    public class DataSourceObject
    {
        /// <summary>
        /// The ODBC connection string, for example "DSN=Customers" or
        /// "Driver={PostgreSQL Unicode};Server=localhost;Database=crm;Uid=...;Pwd=...".
        /// </summary>
        public string ConnectionString { get; set; }

        public TableObject ActiveTable { get; set; }

        public string ActiveTableName
        {
            get { return ActiveTable == null ? null : ActiveTable.Name; }
        }
    }
}
