/*
 * Turns a product's registry key into a Product by looking up the key name in a fixed table, and
 * reduces the key's free-form DisplayVersion text to a three-part Version. Product finds the table
 * row, calls ToVersion, and builds a Product whose constructor passes the category through
 * NormalizedCategory. The table and the target string are fixed in code, so a key that is not
 * listed cannot be converted.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CI_Build.Common;
using DevExpress.XtraEditors;
using Microsoft.Win32;

namespace CreateInstaller
{
	/// <summary>
	/// Has no instance state; all members are static and read only the table below.
	/// </summary>
	class OldStyle
	{
		/// <summary>
		/// {productGuid} -> {productName}, {category}, {regKeyName}
		/// </summary>
		static readonly string[][] OldStyleInfo = new string[][]
		{
			new string[]{ "d6429c15-5b76-4402-b18f-e478538d13fe", "Alfresco", "Express,Export Connectors", "DorreNia Alfresco" },
			new string[]{ "b7872244-2ac3-45ac-87fb-153a004417e7", "Booklet Splitter", "Express,Export Connectors", "DorreNia Booklet Splitter" },
			new string[]{ "ea028b04-64f5-4e8c-b091-98d367ba6c09", "Database", "Express,Export Connectors", "DorreNia Database" },
			new string[]{ "d36f2d64-6e6a-4d2e-9e8c-05a39ffd2c58", "Digital Imprinter", "Express,Export Connectors", "DorreNia Digital Imprinter" },
			new string[]{ "ac5bad7b-d3b7-476b-be59-b737876406aa", "DocuShare", "Express,Export Connectors", "DorreNia DocuShare" },
			new string[]{ "99e06ea5-cfdc-4b84-9414-103df4da1b2a", "DocuWare (GRM)", "Express,Export Connectors", "DorreNia DocuWare (GRM)" },
			new string[]{ "4e904b68-e423-4bc4-b0f2-84dc4006cce7", "Dual Export", "Express,Export Connectors", "DorreNia Dual Export" },
			new string[]{ "01e3a751-29ef-490a-8f16-02f6f9817c1e", "Email", "Express,Export Connectors", "DorreNia Email" },
			new string[]{ "dcc85788-66bf-49bc-b21c-3e2740f535f7", "ERP Document", "Express,Export Connectors", "DorreNia ERP Documents" },
			new string[]{ "cfee8dbd-97c7-425f-833a-d83aa40a7155", "Folded Form Splitter", "Express,Export Connectors", "DorreNia Folded Form Splitter" },
			new string[]{ "75b1f60d-0058-4905-9b20-d4fa250ac2ee", "Folder", "Express,Export Connectors", "DorreNia Folder" },
			new string[]{ "a3b2cd57-64a6-4b16-8110-adb0350d3106", "Galtarix Capture Import Connector", "Express,Export Connectors", "DorreNia Galtarix Capture Import Connector" },
			new string[]{ "28afd129-aad4-44d2-89d8-59a816e9e5e8", "Macro", "Express,Export Connectors", "DorreNia Macro" },
			new string[]{ "ed3d698f-1552-40aa-987d-dcddd711b1be", "MetaTool", "Express,Export Connectors", "DorreNia MetaTool" },
			new string[]{ "4276da6c-864a-4526-8631-f6eea4b8b2dc", "Multi Export", "Express,Export Connectors", "DorreNia Multi Export" },
			new string[]{ "4b847d97-11d9-49a1-b97d-50e1529b531c", "OpenText Content Server", "Express,Export Connectors", "DorreNia OpenText Content Server" },
			new string[]{ "ccdbd5d0-208a-4826-9d35-70a1b6751f01", "PostAssist", "Express,Export Connectors", "DorreNia PostAssist" },
			new string[]{ "a7085b8b-25b6-4017-a242-9f4be619f1d0", "Print", "Express,Export Connectors", "DorreNia Report Generator" },
			new string[]{ "a6fc0e72-6e91-46ea-ab6d-a69fa7bcda38", "Secure File Transfer", "Express,Export Connectors", "DorreNia Secure File Transfer" },
			new string[]{ "5f39df9a-93e1-45af-b999-35938d6af71f", "SharePoint (Server & Online)", "Express,Export Connectors", "DorreNia SharePoint" },
			new string[]{ "0f944b70-ddee-470f-af14-f63e8a38845a", "ViewBites", "Express,Export Connectors", "DorreNia ViewBites" },
			new string[]{ "97f8d980-a0e8-4918-940c-7dd36970af0c", "Email for Galtarix Capture", "Galtarix,Export Connectors", "DorreNia EmailKC" },
			new string[]{ "9ca8f725-a88e-4849-bd0a-f993d880acf4", "IBM CMOD for Galtarix Capture", "Galtarix,Export Connectors", "DorreNia IBMOnDemand" },
			new string[]{ "5ca29de9-560c-4033-b088-7e45b0511ffc", "OpenText Content Server for Galtarix Capture", "Galtarix,Export Connectors", "DorreNia OpenTextKC" },
			new string[]{ "206001ac-af3c-47ac-9460-1eb911bfcff6", "Trace for Galtarix Capture", "Galtarix,Export Connectors", "DorreNia Trace" },

			new string[]{ "53cdbf86-b8be-47e1-9ee2-8ed2c053c2ba", "AutoBites", "Express,Applications", "DorreNia AutoBites" },
			new string[]{ "60dc7a2e-feb4-4520-a7c0-890f3fda5a3d", "Commander", "Express,Applications", "DorreNia cbCommander" },
			new string[]{ "37498af9-4a62-4798-8360-9679c8b666c1", "BarCodeGenerator", "Windows,Applications", "DorreNia BarCodeGenerator" },
			new string[]{ "9006f149-aa49-4b8e-ba69-386d945fa738", "MailMatcher", "Windows,Applications", "DorreNia MailMatcher" },
			new string[]{ "5edc4fab-79b3-4c13-8323-66275af10535", "MetaServer", "MetaServer,Applications", "DorreNia MetaServer" },

			new string[]{ "60085fa3-12ec-47b3-887a-d1447e2fcba0", "SmartFix", "Kodak Capture Pro,System Output Destination", "DorreNia SmartFix" },
		};

		#region OldStyleProduct

		/// <summary>
		/// Matches the last segment of the registry key name exactly, case included, against the
		/// fourth column, and the first match wins. Unknown keys show a message and return null.
		/// Target is always "Galtarix Express,3.2".
		/// </summary>
		internal static Product Product(RegistryKey subKey)
		{
			var keyName = System.IO.Path.GetFileName(subKey.Name);

			foreach (var item in OldStyleInfo)
				if (keyName == item[3])
				{
					// A missing DisplayVersion, or one that is not a string, arrives as null.
					// ToVersion still works on null, because null + ".0.0.0.0" is ".0.0.0.0",
					// which yields 0.0.0.0.
					var productVersion = new CbVersion(ToVersion(subKey.GetValue("DisplayVersion") as string));

					// The table's category goes through NormalizedCategory in the constructor.
					// Every row here starts with a short category name, so it is kept as written.
					// The installer is left empty.
					return new Product(item[0], item[1], item[2], "Galtarix Express,3.2", productVersion, "");
				}

			// This helper shows a message box itself, and callers must still handle the null
			// result.
			XtraMessageBox.Show("Not found: " + keyName);

			return null;
		}

		#endregion

		#region ToVersion

		internal static Version ToVersion(string oldStyleVersion)
		{
			// Padding guarantees at least three parts. Any character other than a digit or dot
			// becomes a dot, runs of dots collapse, and the ends are trimmed. For example, "v2.1
			// build 7" becomes ".2.1.......7.0.0.0.0", then "2.1.7.0.0.0.0", and splits into 2, 1,
			// 7, 0, 0, 0, 0. A part too large for an Int32 makes the Version constructor throw.
			var parts = Regex.Replace(Regex.Replace(oldStyleVersion + ".0.0.0.0", @"[^0-9.]", "."), "[.]{2,}", ".").Trim('.').Split('.');

			Array.Resize(ref parts, 3);
			parts = new string[]{ parts[0], parts[1], parts[2], "0" };

			return new Version(string.Join(".", parts));
		}

		#endregion
	}

	/// <summary>
	/// Pairs fixed identity fields (id, name, version) with fields that stay assignable after
	/// construction (category, target, installer).
	/// </summary>
	class Product
	{
		internal readonly string ProductId;
		internal readonly string Name;
		internal string Category;
		internal string Target;
		internal readonly CbVersion Version;
		internal string Installer;

		internal Product(string productId, string name, string category, string target, CbVersion version, string installer)
		{
			this.ProductId = productId;
			this.Name = name;
			// Only the constructor normalizes, so a value assigned to Category later is stored as
			// given.
			this.Category = NormalizedCategory(category);
			this.Target = target;
			this.Version = version;
			this.Installer = installer;
		}

		#region NormalizedCategory

		/// <summary>
		/// Renames only an exact "Galtarix Express" first part, so "Galtarix Express,3.2" becomes
		/// "Express,3.2" and the other parts stay. A null category throws.
		/// </summary>
		internal static string NormalizedCategory(string category)
		{
			// Splitting always yields at least one part, so parts[0] exists. For example, "" gives
			// a single empty part and comes back unchanged.
			var parts = category.Split(',');

			if (parts[0] == "Galtarix Express")
				parts[0] = "Express";

			return string.Join(",", parts);
		}

		#endregion

		/// <summary>
		/// Returns only the name, so two products with the same name format identically.
		/// </summary>
		public override string ToString() => this.Name;
	}
}
