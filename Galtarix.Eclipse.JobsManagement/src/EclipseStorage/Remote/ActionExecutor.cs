namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// Runs actions against the capture server. Only the cancelled target is kept here: while it
    /// is set, the job or batch it names is being force-closed and no further action should be
    /// sent for it. Standalone mode sends none.
    /// </summary>
    public static class ActionExecutor
    {
        private static readonly object s_Lock = new object();
        private static ActionTarget s_CancelledTarget;

        public static ActionTarget CancelledTarget
        {
            get
            {
                lock (s_Lock)
                {
                    return s_CancelledTarget;
                }
            }
            set
            {
                lock (s_Lock)
                {
                    s_CancelledTarget = value;
                }
            }
        }
    }
}
