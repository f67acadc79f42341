/*
 * Holds one typed scan setting with a default value, raising the controller's change notification
 * only when the value really changes. GetState and GetDefaultState snapshot a value as a
 * serializable SettingState, and SetState restores one. ObjectValue lets untyped callers set the
 * value through a conversion.
 */
using System;
using Galtarix.Eclipse.EclipseScanManagement;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// A scan setting holding a value of type T.
    /// </summary>
    public class Setting<T> : EclipseController<ScanSettingsID>
    {
        /// <summary>
        /// The saved value of a Setting.
        /// </summary>
        [Serializable]
        public class SettingState : ControllerState
        {
            public SettingState(T value)
            {
                Value = value;
            }

            public T Value { get; private set; }
        }

        private readonly T m_DefaultValue;
        private T m_Value;

        public Setting(ScanSettingsID settingsType, T defaultValue)
            : base(settingsType)
        {
            m_DefaultValue = defaultValue;
            m_Value = defaultValue;
        }

        public T Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                // Equals(object, object) also handles null, so setting an equal value, or null
                // over null, raises no change.
                if (!Equals(m_Value, value))
                {
                    m_Value = value;
                    OnChanged(true);
                }
            }
        }

        internal override object ObjectValue
        {
            get { return m_Value; }
            // Goes through Value, so an untyped assignment raises the change notification too.
            set { Value = ConvertValue(value); }
        }

        internal override ControllerState GetState()
        {
            return new SettingState(m_Value);
        }

        internal override ControllerState GetDefaultState()
        {
            return new SettingState(m_DefaultValue);
        }

        internal override void SetState(ControllerState state)
        {
            SettingState settingState = state as SettingState;
            if (settingState != null)
            {
                // Restores the field directly, so no change is raised; a null or differently typed
                // state is ignored.
                m_Value = settingState.Value;
            }
        }

        private static T ConvertValue(object value)
        {
            if (value == null)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            // A Nullable type converts to its underlying type, e.g. "5" for int? becomes 5.
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                // Enums accept a name string through Enum.Parse or a number through Enum.ToObject;
                // an unknown name or an unconvertible value throws.
                return (T)(value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value));
            }
            return (T)Convert.ChangeType(value, type);
        }
    }
}
