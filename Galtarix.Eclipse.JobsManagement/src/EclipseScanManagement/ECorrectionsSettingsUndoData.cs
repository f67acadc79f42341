using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The undo data of a correction made to a page.
    /// </summary>
    public class ECorrectionsSettingsUndoData
    {
        public ECorrectionsSettingsUndoData(Page page)
        {
            Page = page;
        }

        public Page Page { get; private set; }
    }
}
