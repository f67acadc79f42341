using System;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The corrections of the current page (the page shown): which page is current, and changes of
    /// its output colour mode or rotation, made with the same work as the background corrections.
    /// </summary>
    public class ECorrectionsManager
    {
        private readonly EclipseScanManager m_Owner;
        private Page m_CurrentPage;

        internal ECorrectionsManager(EclipseScanManager owner)
        {
            m_Owner = owner;
        }

        /// <summary>Raised before a correction is undone.</summary>
        public event EventHandler<UndoingEventArgs> BeforeUndoing;

        /// <summary>Raised before a correction is redone.</summary>
        public event EventHandler<RedoingEventArgs> BeforeRedoing;

        /// <summary>Raised when a correction of the current page changed value.</summary>
        public event EventHandler<ValueChangedArgs> ValueChanged;

        /// <summary>
        /// CurPage makes value (a Page, or null) the current page; a current page whose master
        /// image is missing is reported through NoRawImageInTargetPage. Corrections (with null)
        /// drops the current page. ColorMode sets the current page's output colour mode (a
        /// ColorMode) and raises ValueChanged; the other corrections are applied to the current
        /// page as EBackgroundCorrectionsManager does.
        /// </summary>
        public void SetValue(CorrectionsSettingsID correctionsSettingsID, object value)
        {
            switch (correctionsSettingsID)
            {
                case CorrectionsSettingsID.CurPage:
                    m_CurrentPage = value as Page;
                    if (m_CurrentPage != null && (m_CurrentPage.MasterImage == null || !File.Exists(m_CurrentPage.MasterImage.Filename)))
                    {
                        m_Owner.OnNoRawImageInTargetPage(new ImageUpdatedEventArgs(m_CurrentPage, ImageStatus.None, ECGMIDs.EV_OUTPUT_IMAGE_UPDATED));
                    }
                    break;
                case CorrectionsSettingsID.Corrections:
                    m_CurrentPage = null;
                    break;
                default:
                    if (m_CurrentPage == null)
                    {
                        return;
                    }
                    Page page = m_CurrentPage;
                    ColorMode oldColorMode = page.OutputImage.ColorMode;
                    m_Owner.EBackgroundCorrectionsManager.SetBackgroundCorrectionsValue(page, correctionsSettingsID, value);
                    if (correctionsSettingsID == CorrectionsSettingsID.ColorMode)
                    {
                        OnValueChanged(new ValueChangedArgs(correctionsSettingsID, page, oldColorMode, value));
                    }
                    break;
            }
        }

        private void OnValueChanged(ValueChangedArgs e)
        {
            EventHandler<ValueChangedArgs> handler = ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
