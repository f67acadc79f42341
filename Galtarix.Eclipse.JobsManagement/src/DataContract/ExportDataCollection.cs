using System;
using System.Collections.Generic;
using Galtarix.Eclipse.JobsManagement;

namespace Galtarix.Eclipse.DataContract
{
    /// <summary>
    /// Batches to export, with the jobs they belong to by name.
    /// </summary>
    public class ExportDataCollection
    {
        public List<ExportDataItem> Items { get; private set; } = new List<ExportDataItem>();

        public Dictionary<string, DiskJob> Jobs { get; private set; } = new Dictionary<string, DiskJob>();
    }
}
