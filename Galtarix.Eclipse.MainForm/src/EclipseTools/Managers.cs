namespace Galtarix.Eclipse.EclipseTools
{
    // The main window's managers that it only ends: none of them holds anything to let go.

    /// <summary>
    /// The status bar.
    /// </summary>
    public class StatusBarManager
    {
        public void Exit()
        {
        }
    }

    /// <summary>
    /// The measuring of how long operations take.
    /// </summary>
    public class PerformanceManager
    {
        public void Exit()
        {
        }
    }

    /// <summary>
    /// The help.
    /// </summary>
    public class HelpManager
    {
        public void Exit()
        {
        }
    }

    /// <summary>
    /// The export (release) window.
    /// </summary>
    public class ReleaseFormManager
    {
        public void Exit()
        {
        }
    }
}
