using System.Windows.Forms;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The application's main window, as the managers see it. The main form registers itself with
    /// EclipseToolsManager.
    /// </summary>
    public interface IMainForm
    {
        /// <summary>
        /// The window itself: owner of dialogs and the thread UI calls are marshalled to.
        /// </summary>
        Form GetMainForm();

        /// <summary>
        /// The timer that drives the progress shown for running operations.
        /// </summary>
        Timer GetOperationProgressTimer();

        void SetRibbonBarTitle(string strTitle);
    }
}
