using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace CreateInstaller.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("CreateInstaller.Properties.Resources", typeof(Resources).Assembly);

				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static Bitmap Collapse => (Bitmap)ResourceManager.GetObject("Collapse", resourceCulture);

		internal static string Evaluate_Menu_00001_Clear => ResourceManager.GetString("Evaluate_Menu_00001_Clear", resourceCulture);

		internal static string Evaluate_Menu_00002_LevelSeparator => ResourceManager.GetString("Evaluate_Menu_00002_LevelSeparator", resourceCulture);

		internal static string Evaluate_Menu_00003_MyText => ResourceManager.GetString("Evaluate_Menu_00003_MyText", resourceCulture);

		internal static string Evaluate_Menu_00004_Braces => ResourceManager.GetString("Evaluate_Menu_00004_Braces", resourceCulture);

		internal static string Evaluate_Menu_00005_Server => ResourceManager.GetString("Evaluate_Menu_00005_Server", resourceCulture);

		internal static string Evaluate_Menu_00006_Profile => ResourceManager.GetString("Evaluate_Menu_00006_Profile", resourceCulture);

		internal static string Evaluate_Menu_00007_Product => ResourceManager.GetString("Evaluate_Menu_00007_Product", resourceCulture);

		internal static string Evaluate_Menu_0000D_Path => ResourceManager.GetString("Evaluate_Menu_0000D_Path", resourceCulture);

		internal static string Evaluate_Menu_00051_ServerUserName => ResourceManager.GetString("Evaluate_Menu_00051_ServerUserName", resourceCulture);

		internal static string Evaluate_Menu_00052_ServerComputerName => ResourceManager.GetString("Evaluate_Menu_00052_ServerComputerName", resourceCulture);

		internal static string Evaluate_Menu_00061_ProfileName => ResourceManager.GetString("Evaluate_Menu_00061_ProfileName", resourceCulture);

		internal static string Evaluate_Menu_00062_ProfileDescription => ResourceManager.GetString("Evaluate_Menu_00062_ProfileDescription", resourceCulture);

		internal static string Evaluate_Menu_00063_ProfileVersion => ResourceManager.GetString("Evaluate_Menu_00063_ProfileVersion", resourceCulture);

		internal static string Evaluate_Menu_00071_ProductCategory => ResourceManager.GetString("Evaluate_Menu_00071_ProductCategory", resourceCulture);

		internal static string Evaluate_Menu_000D1_PathApplicationData => ResourceManager.GetString("Evaluate_Menu_000D1_PathApplicationData", resourceCulture);

		internal static string Evaluate_Menu_000D2_PathCDorreNia => ResourceManager.GetString("Evaluate_Menu_000D2_PathCDorreNia", resourceCulture);

		internal static string Evaluate_Menu_000D3_PathDorreNiaFolderScan => ResourceManager.GetString("Evaluate_Menu_000D3_PathDorreNiaFolderScan", resourceCulture);

		internal static string Evaluate_Menu_000D4_PathCDropBowInstallers => ResourceManager.GetString("Evaluate_Menu_000D4_PathCDropBowInstallers", resourceCulture);

		internal static string Evaluate_Menu_000D5_PathDesktop => ResourceManager.GetString("Evaluate_Menu_000D5_PathDesktop", resourceCulture);

		internal static string Evaluate_Menu_000D6_PathDesktopDorreNia => ResourceManager.GetString("Evaluate_Menu_000D6_PathDesktopDorreNia", resourceCulture);

		internal static string Evaluate_Menu_000D7_PathDocuments => ResourceManager.GetString("Evaluate_Menu_000D7_PathDocuments", resourceCulture);

		internal static string Evaluate_Menu_000D8_PathGaltarixExpressBin => ResourceManager.GetString("Evaluate_Menu_000D8_PathGaltarixExpressBin", resourceCulture);

		internal static string Evaluate_Menu_000D9_PathGaltarixExpressProgramData => ResourceManager.GetString("Evaluate_Menu_000D9_PathGaltarixExpressProgramData", resourceCulture);

		internal static string Evaluate_Menu_000DA_PathProgramFiles => ResourceManager.GetString("Evaluate_Menu_000DA_PathProgramFiles", resourceCulture);

		internal static string Evaluate_Menu_00631_ProfileVersionFull => ResourceManager.GetString("Evaluate_Menu_00631_ProfileVersionFull", resourceCulture);

		internal static string Evaluate_Menu_00632_ProfileVersionMajor => ResourceManager.GetString("Evaluate_Menu_00632_ProfileVersionMajor", resourceCulture);

		internal static Bitmap Expand => (Bitmap)ResourceManager.GetObject("Expand", resourceCulture);

		internal static Bitmap Info => (Bitmap)ResourceManager.GetObject("Info", resourceCulture);

		internal static Bitmap More => (Bitmap)ResourceManager.GetObject("More", resourceCulture);

		internal static Bitmap PasswordView_14 => (Bitmap)ResourceManager.GetObject("PasswordView_14", resourceCulture);
	}
}
