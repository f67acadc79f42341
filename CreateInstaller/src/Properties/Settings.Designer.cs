using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace CreateInstaller.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

		public static Settings Default => defaultInstance;

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[SpecialSetting(SpecialSetting.WebServiceUrl)]
		[DefaultSettingValue("http://sharepoint.example/_vti_bin/Lists.asmx")]
		public string CreateInstaller_SP_Lists_Lists => (string)this["CreateInstaller_SP_Lists_Lists"];
	}
}
