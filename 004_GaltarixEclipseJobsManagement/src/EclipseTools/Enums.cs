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
}
