namespace Galtarix.Eclipse.DataContract
{
    public enum BatchHeaderState { Unknown, Unavailable, Ready, Indexing, Verifying, ReadyForExport }

    public enum RoleType
    {
        OBSOLETE_VALUE, Administrator, ScanOperator, IndexOperator, QAOperator, Viewer, Index, KTM, EclipseExport,
        ExportScanningStation, NewBatch_Verification, NewBatch_QCVerification, EXPORT_MANAGER_RESOURCE_MANAGER,
        EXPORT_MANAGER_TASKS_ROUTING_BY_FILTER
    }
}
