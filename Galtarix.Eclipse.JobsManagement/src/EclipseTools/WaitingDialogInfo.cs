namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// What the waiting dialog shows of a long operation: its name and sizes when it starts, then
    /// the task (for example a document) and item (for example a page) being processed.
    /// </summary>
    public class WaitingDialogInfo : ICallbackResult
    {
        public WaitingDialogInfo()
            : this(string.Empty)
        {
        }

        public WaitingDialogInfo(string actionDialogName)
        {
            ActionDialogName = actionDialogName;
            CurrentTaskName = string.Empty;
            CurrentItemName = string.Empty;
        }

        /// <summary>
        /// The operation's name, shown as the dialog's title.
        /// </summary>
        public string ActionDialogName { get; set; }

        public int TotalTasks { get; set; }

        public int TotalItems { get; set; }

        public string CurrentTaskName { get; set; }

        public int TotalItemsOfCurrentTask { get; set; }

        public string CurrentItemName { get; set; }

        public int TotalItemsProcessedOfCurrentTask { get; set; }
    }
}
