using System;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// Raised when a controller changes; Control is the controller (an EclipseController).
    /// </summary>
    public class ChangedEventArgs : EventArgs
    {
        /// <summary>
        /// What changed in the controller.
        /// </summary>
        public class ControllerChanges
        {
            public ControllerChanges(bool valueChanged)
            {
                ValueChanged = valueChanged;
            }

            public bool ValueChanged { get; private set; }
        }

        public ChangedEventArgs(object control, ControllerChanges changes)
        {
            Control = control;
            Changes = changes;
        }

        public object Control { get; private set; }

        public ControllerChanges Changes { get; private set; }
    }
}
