/*
 * Holds the outcome of an export task: its result, an optional fault, document and page counts,
 * and a percentage. RemoteExportTaskStatusMap pairs that status with the exported item. Both types
 * are serializable and use public, mutable fields.
 */
using System;
using Galtarix.Eclipse.DataContract;

namespace Galtarix.Eclipse.JobsManagement
{
    [Serializable]
    public class RemoteExportTaskStatus
    {
        public FaultData Error;
        public ExportResult ExportResult;
        public int DocumentCount = 0;
        public int PageCount = 0;
        public int ReleasedDocumentCount = 0;
        public int ReleasedPageCount = 0;
        public double Percent = 0;

        public RemoteExportTaskStatus( ){}

        /// <summary>
        /// The counts and Percent keep their zero defaults, and Error stays null.
        /// </summary>
        public RemoteExportTaskStatus( ExportResult exportResult )
        {
            ExportResult = exportResult;
        }

        /// <summary>
        /// Percent and Error are not set here, so they remain 0 and null until assigned directly.
        /// </summary>
        public RemoteExportTaskStatus( ExportResult exportResult, int docCount, int pageCount, int releasedDocCount, int releasedPageCount )
        {
            ExportResult = exportResult;
            DocumentCount = docCount;
            PageCount = pageCount;
            ReleasedDocumentCount = releasedDocCount;
            ReleasedPageCount = releasedPageCount;
        }
    }

    [Serializable]
    public class RemoteExportTaskStatusMap
    {
        public ExportDataItem ExportItem;
        public RemoteExportTaskStatus ExportStatus;

        public RemoteExportTaskStatusMap( ExportDataItem item, RemoteExportTaskStatus exportStatus )
        {
            ExportItem = item;
            ExportStatus = exportStatus;
        }
    }
}
