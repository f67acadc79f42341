namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The batch states a user can filter the batches list on. All, the default, filters nothing.
    /// </summary>
    public enum BatchState
    {
        Unknown,
        Unavailable,
        Ready,
        Indexing,
        Verifying,
        All
    }

    /// <summary>
    /// The modes the main window works in. NONE means no mode was recorded.
    /// </summary>
    public enum EclipseWorkingMode
    {
        NONE,
        BeforeJobOpened,
        Desktop,
        Scanning,
        Review,
        TextOrImage,
        KeysFromImage,
        Ocr,
        Verify,
        Export,
        Workflow
    }

    /// <summary>
    /// The image viewers of the main window: the batch's thumbnails and the current page.
    /// </summary>
    public enum EclipseImageViewerID
    {
        None,
        Thumbnails,
        Page
    }

    public enum OCRPrintType
    {
        Auto,
        ICR,
        E13B,
        CMC7
    }

    /// <summary>
    /// The states the main window keeps of its panels in each working mode.
    /// </summary>
    public enum EclipseWorkingModeStateID
    {
        VisibleState
    }

    /// <summary>
    /// The role the user works in; OBSOLETE_VALUE stands for none.
    /// </summary>
    public enum RoleType
    {
        OBSOLETE_VALUE, Administrator, ScanOperator, IndexOperator, QAOperator, Viewer, Index, KTM, EclipseExport,
        ExportScanningStation, NewBatch_Verification, NewBatch_QCVerification, EXPORT_MANAGER_RESOURCE_MANAGER,
        EXPORT_MANAGER_TASKS_ROUTING_BY_FILTER
    }
}
