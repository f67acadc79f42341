using System;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// The correction settings of a page before and after an automatic correction, so that the
    /// correction can be undone.
    /// </summary>
    [Serializable]
    public class VrsCorrectionData
    {
        public VrsCorrectionData(ControllerState oldSettingValues, ControllerState newSettingValues)
        {
            OldSettingValues = oldSettingValues;
            NewSettingValues = newSettingValues;
        }

        public ControllerState OldSettingValues { get; private set; }

        public ControllerState NewSettingValues { get; private set; }
    }
}
