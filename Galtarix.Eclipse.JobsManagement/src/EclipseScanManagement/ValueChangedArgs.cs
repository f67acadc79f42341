/*
 * Event data for a changed correction value on a page: which correction setting, which page, and
 * the value before and after. Both values are plain objects, so handlers must cast them to the
 * setting's type, and all four are fixed once constructed.
 */
using System;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// A correction of a page changed value.
    /// </summary>
    public class ValueChangedArgs : EventArgs
    {
        public ValueChangedArgs(CorrectionsSettingsID correctionsSettingsID, Page page, object oldValue, object newValue)
        {
            CorrectionsSettingsID = correctionsSettingsID;
            Page = page;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public CorrectionsSettingsID CorrectionsSettingsID { get; private set; }

        public Page Page { get; private set; }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }
}
