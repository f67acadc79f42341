/*
 * Stores the settings of one installer profile and converts them to and from a versioned text
 * stream. Serialize always writes format version 4 in this order: identity, descriptive text,
 * flags, history, version string, the module list, then two trailing flags. Deserialize reads the
 * leading version number and uses the field layout of that version, from 0 to 4, filling defaults
 * for fields that older layouts lack. Modules are rebuilt by matching each stored type id against
 * a fresh set of known module prototypes, which then read their own data from the same reader.
 */
using CreateInstaller.Common;
using CreateInstaller.Modules;
using System;

namespace CreateInstaller
{
    public class ProfileDefinition : ISerializable
    {
        /// <summary>
        /// ProfileId and Name are readonly and set only by constructors, so Deserialize has to
        /// return a new instance instead of filling this one.
        /// </summary>
        public readonly Guid ProfileId;
        public readonly string Name;
        public string Description;
        /// <summary>
        /// This package contains the Detail files.
        /// </summary>
        public bool Offline;
        /// <summary>
        /// Package the installer source files into the installer, or not.
        /// </summary>
        public bool Pack;
        public string[] History;
        public string Version;
        public IModule[] Modules;
        public bool IncludeUninstaller;
        public bool DemoFiles;

        /// <summary>
        /// A new Guid is built from the same constant text on each access, so every profile reports
        /// the same type id and callers compare it by value.
        /// </summary>
        public Guid TypeId => new Guid("{9E71FEEB-5F4B-4221-B8BE-93730453AF05}");

        public string Label => "Profile";
        
        public string Category => "Settings";

        
        /// <summary>
        /// Leaves every field at its default; such an instance can still call Deserialize, which
        /// builds and returns a separate object.
        /// </summary>
        public ProfileDefinition() {  }
        /// <summary>
        /// Profile definition
        /// </summary>
        public ProfileDefinition(Guid profileId, string name, string description, string profileCategory, bool offline, bool pack, string[] history, string version, IModule[] modules, bool includeUninstaller, bool demoFiles)
        {
            this.ProfileId = profileId;
            this.Name = name;
            this.Description = description;

            this.Offline = offline;
            this.Pack = pack;
            this.History = history;
            this.Version = version;
            this.Modules = modules;
            this.IncludeUninstaller = includeUninstaller;
            this.DemoFiles = demoFiles;
        }
        /// <summary>
        /// Layouts 0 and 1 store a download link and two dates; this overload takes them so the
        /// reader moves past them, and hands only the remaining values to the public constructor.
        /// </summary>
        private ProfileDefinition(Guid profileId, string name, string description, string profileCategory, bool offline, bool pack, string[] history, string version, string downloadLink, DateTime downloadLinkStart, DateTime downloadLinkStop, IModule[] modules, bool includeUninstaller, bool demoFiles)
            : this(profileId, name, description, profileCategory, offline, pack, history, version, modules, includeUninstaller, demoFiles)
        {
        }

        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Serialize writes the format number first, so it decides how every later value is
            // read.
            var version = reader.ReadInt32();

            switch (version)
            {
                case 0:
                    // C# evaluates arguments left to right, so these reader calls run in stream
                    // order; reordering them would misread every following field. Layout 0 has no
                    // category text and no demo flag, so DemoFiles becomes false.
                    return new ProfileDefinition(
                        reader.ReadGuid(),
                        reader.ReadString(),
                        reader.ReadString(),
                        "",
                        reader.ReadBoolean(),
                        reader.ReadBoolean(),
                        reader.ReadArrayString(),
                        reader.ReadString(),
                        reader.ReadString(),
                        reader.ReadDate(),
                        reader.ReadDate(),
                        DeserializeModules(reader),
                        reader.ReadBoolean(),
                        false);

                // Layout 1 adds a category string right after the description.
                case 1:
                    return new ProfileDefinition(
                        reader.ReadGuid(),
                        reader.ReadString(),
                        reader.ReadString(),
                        reader.ReadString(),
                        reader.ReadBoolean(),
                        reader.ReadBoolean(),
                        reader.ReadArrayString(),
                        reader.ReadString(),
                        reader.ReadString(),
                        reader.ReadDate(),
                        reader.ReadDate(),
                        DeserializeModules(reader),
                        reader.ReadBoolean(),
                        false);

                // Layout 2 drops the download link and its two dates, so the modules follow the
                // version string directly.
                case 2:
                    return new ProfileDefinition(
                        reader.ReadGuid(),
                        reader.ReadString(),
                        reader.ReadString(),
                        reader.ReadString(),
                        reader.ReadBoolean(),
                        reader.ReadBoolean(),
                        reader.ReadArrayString(),
                        reader.ReadString(),
                        DeserializeModules(reader),
                        reader.ReadBoolean(),
                        false);

                // Layout 3 is laid out like layout 2 but without the category string.
                case 3:
                    return new ProfileDefinition(
                        reader.ReadGuid(),
                        reader.ReadString(),
                        reader.ReadString(),
                        "",
                        reader.ReadBoolean(),
                        reader.ReadBoolean(),
                        reader.ReadArrayString(),
                        reader.ReadString(),
                        DeserializeModules(reader),
                        reader.ReadBoolean(),
                        false);

                // Layout 4 is the one Serialize writes and is the first to store DemoFiles.
                case 4:
                    return new ProfileDefinition(
                        reader.ReadGuid(),
                        reader.ReadString(),
                        reader.ReadString(),
                        "",
                        reader.ReadBoolean(),
                        reader.ReadBoolean(),
                        reader.ReadArrayString(),
                        reader.ReadString(),
                        DeserializeModules(reader),
                        reader.ReadBoolean(),
                        reader.ReadBoolean());

                // Any other number, including negative values, stops reading with an exception.
                default:
                    throw new Exception("Deserialization: Unexpected version.");
            }
        }

        private static IModule[] DeserializeModules(TextDeserializer reader)
        {
            // Fresh prototypes are made on each call; a stored module whose type id matches none
            // of these cannot be read.
            var modules = new IModule[] {
                        new InstallFiles.InstFiles(),
                        new InstallFolders.InstFolders(),
                        new GaltarixConnectors.KcConnectors(),
                        new ExpressAutoBites.KxpAutoBites(),
                        new ExpressCommander.KxpCommander(),
                        new ExpressConnectors.KxpConnectors(),
                        new ExpressJobsBatches.KxpJobsBatches(),
                        new ExpressScannerProfiles.KxpScannerProfiles(),
                        new WindowsBarCodeGenerator.WinBarCodeGenerator(),
                        new WindowsCreateInstaller.WinCreateInstaller(),
                        new WindowsMailMatcher.WinMailMatcher(),
                        new WindowsMetaServer.WinMetaServerAdmin(),
                        new WindowsMetaServer.WinMetaServerSearchablePdf(),
                        new WindowsMetaServer.WinMetaServerServer(),
                        new WindowsMetaServer.WinMetaServerValidate() };

            // Count prefix written by SerializeModules; zero gives an empty array. For a count of
            // 2, the stream holds a guid, that module's data, then a second guid and its data.
            var modulesCount = reader.ReadInt32();
            var rValue = new IModule[modulesCount];
            for (var i = 0; i < rValue.Length; i++)
            {
                rValue[i] = DeserializeModule(reader, modules, reader.ReadGuid());
            }
            return rValue;
        }

        /// <summary>
        /// Searches the prototypes in order and lets the first whose TypeId matches read the
        /// module's data, which must directly follow its id. If nothing matches, it throws with the
        /// id and the rest of the stream is left unread.
        /// </summary>
        internal static IModule DeserializeModule(TextDeserializer reader, IModule[] allModules, Guid moduleId)
        {
            foreach (IModule module in allModules)
            {
                if (moduleId.Equals(module.TypeId))
                {
                    return (IModule)module.Deserialize(reader);
                }
            }
            throw new Exception(string.Format("Unable to deserialize module with Id: {0}", moduleId));
        }


        public void Serialize(TextSerializer writer)
        {           
            // This number must match the case 4 layout in Deserialize; changing the written fields
            // needs a new number and a matching case.
            writer.Write(4);
            writer.Write(ProfileId);
            writer.Write(Name);
            writer.Write(Description);
            writer.Write(Offline);
            writer.Write(Pack);
            writer.Write(History);
            writer.Write(Version);
            // Modules sit between the version string and IncludeUninstaller, where case 4 reads
            // them.
            SerializeModules(writer, Modules);
            writer.Write(IncludeUninstaller);
            writer.Write(DemoFiles);
        }

        /// <summary>
        /// Each TypeId is written before that module's own data so DeserializeModule can pick the
        /// prototype that reads it.
        /// </summary>
        private void SerializeModules(TextSerializer writer, IModule[] modules)
        {
            writer.Write(modules.Length);
            foreach (IModule mod in modules)
            {
                writer.Write(mod.TypeId);
                mod.Serialize(writer);
            }
        }

        /// <summary>
        /// Returns the profile name as its text form.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
