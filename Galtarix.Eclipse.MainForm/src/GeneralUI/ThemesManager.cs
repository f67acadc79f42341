using System;

using DevExpress.LookAndFeel;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// A look and feel (skin) of the application, by name.
    /// </summary>
    public class Theme
    {
        public Theme(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Loads the application's theme as its default look and feel, and tells when it changed.
    /// </summary>
    public class ThemesManager
    {
        public ThemesManager()
        {
            CurrentTheme = new Theme(UserLookAndFeel.Default.ActiveSkinName);
        }

        public Theme CurrentTheme { get; private set; }

        public event EventHandler ThemeChanged;

        /// <summary>
        /// Applies the theme; an empty name stands for the default one.
        /// </summary>
        public void LoadTheme(string themeName)
        {
            UserLookAndFeel.Default.SetSkinStyle(themeName);
            CurrentTheme = new Theme(UserLookAndFeel.Default.ActiveSkinName);
        }

        public void RaiseThemeChanged(string themeName)
        {
            EventHandler themeChanged = ThemeChanged;
            if (themeChanged != null)
                themeChanged(this, EventArgs.Empty);
        }
    }
}
