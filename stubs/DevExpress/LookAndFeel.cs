// Plain stand-in for DevExpress (a WinForms UI library not served by any registry here): skins and
// look-and-feel only style the real controls, so here they hold their value and do nothing more;
// a skin has no colors, and a skin element's image is a blank strip of five state frames.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.LookAndFeel
{
    /// <summary>A look and feel without a skin name of its own follows the default one.</summary>
    public class UserLookAndFeel
    {
        private const string DefaultSkinName = "DevExpress Style";
        private string m_SkinName;

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get { return m_SkinName; } set { m_SkinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
        public UserLookAndFeel ActiveLookAndFeel => string.IsNullOrEmpty(m_SkinName) && this != Default ? Default : this;
        public string ActiveSkinName => string.IsNullOrEmpty(ActiveLookAndFeel.m_SkinName) ? DefaultSkinName : ActiveLookAndFeel.m_SkinName;
        public event EventHandler StyleChanged;
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }

    /// <summary>The component through which a form sets the default look and feel.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) : this() { container.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    public static class LookAndFeelHelper
    {
        /// <summary>Repaints the open forms.</summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
            foreach (Form form in Application.OpenForms) form.Invalidate(true);
        }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    public enum SkinProductId { Common, Editors, Bars, Ribbon, Docking, Tab, Grid, Form }

    public static class CommonColors
    {
        public const string DisabledText = "DisabledText";
    }

    /// <summary>Named colors; a name the skin lacks gives Color.Empty.</summary>
    public class SkinColors
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        public Color this[string name] { get { return m_Colors.TryGetValue(name, out var color) ? color : Color.Empty; } set { m_Colors[name] = value; } }
        public bool Contains(string name) => m_Colors.ContainsKey(name);
    }

    public class Skin
    {
        internal Skin() { }
        public SkinColors Colors { get; } = new SkinColors();
    }

    public class SkinContainer
    {
        internal SkinContainer() { }
        public Skin CommonSkin { get; } = new Skin();
        internal Skin RibbonSkin { get; } = new Skin();
    }

    /// <summary>The skins by name; each name asked for is a skin.</summary>
    public class SkinContainerCollection
    {
        private readonly Dictionary<string, SkinContainer> m_Skins = new Dictionary<string, SkinContainer>(StringComparer.OrdinalIgnoreCase);

        public SkinContainer this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name)) return null;
                if (!m_Skins.TryGetValue(name, out var skin)) m_Skins[name] = skin = new SkinContainer();
                return skin;
            }
        }
    }

    public class SkinBuilderElementInfo
    {
        public bool UseSolidColors { get; set; }
    }

    /// <summary>A strip of ImageCount state frames stacked from the top.</summary>
    public class SkinImage
    {
        private readonly int m_ImageCount;
        internal SkinImage(Image image, int imageCount) { Image = image; m_ImageCount = imageCount; }
        public Image Image { get; }

        public ImageCollection GetImages()
        {
            var images = new ImageCollection();
            var height = Image.Height / m_ImageCount;
            for (var i = 0; i < m_ImageCount; i++)
            {
                var frame = new Bitmap(Image.Width, height);
                using (var graphics = Graphics.FromImage(frame))
                    graphics.DrawImage(Image, new Rectangle(0, 0, Image.Width, height), new Rectangle(0, i * height, Image.Width, height), GraphicsUnit.Pixel);
                images.Images.Add(frame);
            }
            return images;
        }
    }

    public class SkinElement
    {
        internal SkinElement() { }
        public SkinImage Image { get; } = new SkinImage(new Bitmap(22, 110), 5);
        public SkinBuilderElementInfo ActualInfo { get; } = new SkinBuilderElementInfo();
    }

    public class SkinManager
    {
        private static readonly Dictionary<string, SkinElement> s_Elements = new Dictionary<string, SkinElement>();

        public static SkinManager Default { get; } = new SkinManager();
        public static bool FormSkinsEnabled { get; private set; }
        public static void EnableFormSkins() { FormSkinsEnabled = true; }
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();

        /// <summary>The element of a skin's product part, the same object each time it is asked for.</summary>
        public static SkinElement GetSkinElement(SkinProductId productId, UserLookAndFeel provider, string elementName)
        {
            var key = provider.ActiveSkinName + "/" + productId + "/" + elementName;
            if (!s_Elements.TryGetValue(key, out var element)) s_Elements[key] = element = new SkinElement();
            return element;
        }
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel provider) => SkinManager.Default.Skins[provider.ActiveSkinName].CommonSkin;
    }

    public static class RibbonSkins
    {
        public const string OptColorEditorBackground = "EditorBackground";
        public static Skin GetSkin(UserLookAndFeel provider) => SkinManager.Default.Skins[provider.ActiveSkinName].RibbonSkin;
    }
}
