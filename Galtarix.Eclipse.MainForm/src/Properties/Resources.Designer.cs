using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Galtarix.Eclipse.MainForm.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the main window's texts and art. The art is a
    /// blank placeholder.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Galtarix.Eclipse.MainForm.Properties.Resources", typeof(Resources).Assembly);

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string ApplicationName => ResourceManager.GetString("ApplicationName", resourceCulture);

        public static string MainForm_Duplicate_Warning => ResourceManager.GetString("MainForm_Duplicate_Warning", resourceCulture);

        public static string MainForm_Invalid_Command => ResourceManager.GetString("MainForm_Invalid_Command", resourceCulture);

        public static string MainForm_Invalid_JobName => ResourceManager.GetString("MainForm_Invalid_JobName", resourceCulture);

        public static string MainForm_Command_InWrongMode => ResourceManager.GetString("MainForm_Command_InWrongMode", resourceCulture);

        public static string MainForm_DocumentSeparator_WhenValueChange_RadioButton_Width => ResourceManager.GetString("MainForm_DocumentSeparator_WhenValueChange_RadioButton_Width", resourceCulture);

        public static Bitmap setup_16x16 => (Bitmap)ResourceManager.GetObject("setup_16x16", resourceCulture);

        public static Bitmap new_scan_profile_16x16 => (Bitmap)ResourceManager.GetObject("new_scan_profile_16x16", resourceCulture);

        public static Bitmap save_scan_profile_16x16 => (Bitmap)ResourceManager.GetObject("save_scan_profile_16x16", resourceCulture);

        public static Bitmap save_scan_profile_as_16x16 => (Bitmap)ResourceManager.GetObject("save_scan_profile_as_16x16", resourceCulture);

        public static Bitmap rename_16x16 => (Bitmap)ResourceManager.GetObject("rename_16x16", resourceCulture);

        public static Bitmap delete_object_16x16 => (Bitmap)ResourceManager.GetObject("delete_object_16x16", resourceCulture);

        public static Bitmap publishscanprofile_16x16 => (Bitmap)ResourceManager.GetObject("publishscanprofile_16x16", resourceCulture);

        public static Bitmap first_16x16 => (Bitmap)ResourceManager.GetObject("first_16x16", resourceCulture);

        public static Bitmap previous_16x16 => (Bitmap)ResourceManager.GetObject("previous_16x16", resourceCulture);

        public static Bitmap next_16x16 => (Bitmap)ResourceManager.GetObject("next_16x16", resourceCulture);

        public static Bitmap last_16x16 => (Bitmap)ResourceManager.GetObject("last_16x16", resourceCulture);

        public static Bitmap next_incomplete_16x16 => (Bitmap)ResourceManager.GetObject("next_incomplete_16x16", resourceCulture);

        public static Bitmap new_scan_profile_32x32 => (Bitmap)ResourceManager.GetObject("new_scan_profile_32x32", resourceCulture);

        public static Bitmap save_scan_profile_32x32 => (Bitmap)ResourceManager.GetObject("save_scan_profile_32x32", resourceCulture);

        public static Bitmap save_scan_profile_as_32x32 => (Bitmap)ResourceManager.GetObject("save_scan_profile_as_32x32", resourceCulture);

        public static Bitmap rename_32x32 => (Bitmap)ResourceManager.GetObject("rename_32x32", resourceCulture);

        public static Bitmap delete_object_32x32 => (Bitmap)ResourceManager.GetObject("delete_object_32x32", resourceCulture);

        public static Bitmap publish_scan_profile_32x32 => (Bitmap)ResourceManager.GetObject("publish_scan_profile_32x32", resourceCulture);

        public static Bitmap ApplicationMenuImage => (Bitmap)ResourceManager.GetObject("ApplicationMenuImage", resourceCulture);

        public static Icon ApplicationIcon => (Icon)ResourceManager.GetObject("ApplicationIcon", resourceCulture);
    }
}
