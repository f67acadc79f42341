/*
 * Defines the settings record that a built installer carries. It holds header strings, the
 * demo-files flag and one record per module. Each module record is the module's type GUID followed
 * by its own serialized bytes, and the list is ended by an empty Guid. Build code queues module
 * records through AddModule and then calls Serialize. Deserialize rebuilds the modules by matching
 * each stored GUID against the AllModules prototypes and letting the matching prototype read its
 * own data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CI_Build.Common;
using CI_Build.Modules;
using CI_Build.Modules.ExpressAutoBites;
using CI_Build.Modules.ExpressCommander;
using CI_Build.Modules.ExpressConnectors;
using CI_Build.Modules.ExpressJobsBatches;
using CI_Build.Modules.ExpressScannerProfiles;
using CI_Build.Modules.WindowsBarCodeGenerator;
using CI_Build.Modules.WindowsCreateInstaller;
using CI_Build.Modules.WindowsMailMatcher;
using CI_Build.Modules.WindowsMetaServer;

namespace CI_Build
{
	public class BuildFile : ISerializable
	{
		public Guid TypeId => new Guid("{A3AF1025-2AED-4426-9490-F9E473D866EC}");
		public string Label => "BuildFile";
		public string Category => "Settings";

		/// <summary>
		/// One prototype instance per known module type. Deserialization picks the prototype whose
		/// TypeId equals a stored GUID and lets it read the data that follows, so a module type
		/// missing from this array cannot be read back.
		/// </summary>
		public static readonly IModule[] AllModules =
		{
			new CI_Build.Modules.InstallFiles.InstFiles(), new CI_Build.Modules.InstallFolders.InstFolders(), new CI_Build.Modules.GaltarixConnectors.KcConnectors(),
			new KxpAutoBites(), new KxpCommander(), new KxpConnectors(), new KxpJobsBatches(), new KxpScannerProfiles(),
			new WinBarCodeGenerator(), new WinCreateInstaller(), new WinMailMatcher(),
			new WinMetaServerAdmin(), new WinMetaServerSearchablePdf(), new WinMetaServerServer(), new WinMetaServerValidate(),
		};

		public string Name = string.Empty;
		public string Version = string.Empty;
		public string UserName = string.Empty;
		public string CountryName = string.Empty;
		public string CountryDisplayName = string.Empty;
		public IModule[] Modules = new IModule[0];
		public bool DemoFiles;

		/// <summary>
		/// Module records waiting to be written, each a {Guid, byte[]} pair. Serialize writes only
		/// these records; it does not read the Modules array.
		/// </summary>
		private readonly List<object[]> m_Modules = new List<object[]>();

        internal void AddModule(Guid typeId, byte[] buffer)
        {
            m_Modules.Add(new object[] {typeId, buffer});
        }

		/// <summary>
		/// Reads the format number first. Format 0 has no DemoFiles value, so DemoFiles stays
		/// false. Initializer assignments run top to bottom, so the reader calls must follow the
		/// order that Serialize writes the fields.
		/// </summary>
		public ISerializable Deserialize(TextDeserializer reader)
		{
			switch (reader.ReadInt32())
			{
				case 0: // First published version
					return new BuildFile
					{
                        Name = reader.ReadString(), Version = reader.ReadString(), UserName = reader.ReadString(),
                        CountryName =  reader.ReadString(), CountryDisplayName = reader.ReadString(),
                        Modules = DeserializeModules(reader)
                    };
				case 1: // with DemoFiles
					return new BuildFile
					{
                        Name = reader.ReadString(), Version = reader.ReadString(), UserName = reader.ReadString(),
                        CountryName =  reader.ReadString(), CountryDisplayName = reader.ReadString(),
                        DemoFiles = reader.ReadBoolean(),
                        Modules = DeserializeModules(reader)
                    };
				default:
					throw new Exception("Deserialization: Unexpected version.");
			}
		}

		/// <summary>
		/// Reads GUID-prefixed modules until it reaches the empty Guid that Serialize writes at the
		/// end. For example, the sequence GUID A, A's data, GUID B, B's data, empty Guid yields two
		/// modules.
		/// </summary>
		private static IModule[] DeserializeModules(TextDeserializer reader)
		{
            List<IModule> modules = new List<IModule>();
            while (true)
            {
                Guid moduleId = reader.ReadGuid();
                if (new Guid() == moduleId)
                    break;
                modules.Add(DeserializeModule(reader, moduleId));
            }

		    return modules.ToArray();
		}

	    /// <summary>
	    /// Throws when no prototype in AllModules has the stored TypeId.
	    /// </summary>
	    internal static IModule DeserializeModule(TextDeserializer reader, Guid moduleId)
	    {
	        foreach (IModule module in AllModules)
	        {
	            if (moduleId.Equals(module.TypeId)) return (IModule) module.Deserialize(reader);
	        }

	        throw new Exception(string.Format("Unable to deserialize module with Id: {0}", moduleId));
	    }

		/// <summary>
		/// Always writes format 1. The module buffers are written as-is, so each buffer must
		/// already hold exactly the bytes that the matching module's Deserialize reads.
		/// </summary>
		public void Serialize(TextSerializer writer)
		{
            writer.Write(1);
			writer.Write(Name);
			writer.Write(Version);
			writer.Write(UserName);
			writer.Write(CountryName);
			writer.Write(CountryDisplayName);
			writer.Write(DemoFiles);
			foreach (object[] module in m_Modules)
			{
			    writer.Write((Guid) module[0]);
			    writer.WriteAsIs((byte[]) module[1]);
			}
		    writer.Write(new Guid());
		}
	}
}
