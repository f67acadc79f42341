using System;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// A controller of one setting, identified by SettingsType (a member of T, the settings
    /// enumeration). Its value can be saved as a ControllerState and put back.
    /// </summary>
    public abstract class EclipseController<T>
    {
        protected EclipseController(T settingsType)
        {
            SettingsType = settingsType;
        }

        public T SettingsType { get; private set; }

        /// <summary>Raised when the value is changed (not when a state is put back).</summary>
        public event EventHandler<ChangedEventArgs> Changed;

        /// <summary>The value, untyped; a value set is converted to the setting's type.</summary>
        internal abstract object ObjectValue { get; set; }

        internal abstract ControllerState GetState();

        internal abstract ControllerState GetDefaultState();

        /// <summary>Puts back a saved value without raising Changed; other states are ignored.</summary>
        internal abstract void SetState(ControllerState state);

        protected void OnChanged(bool valueChanged)
        {
            EventHandler<ChangedEventArgs> handler = Changed;
            if (handler != null)
            {
                handler(this, new ChangedEventArgs(this, new ChangedEventArgs.ControllerChanges(valueChanged)));
            }
        }
    }
}
