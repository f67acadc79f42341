/*
 * Holds a database name plus ODBC and overwrite flags as a settings record. Serialize writes it as
 * a version-0 record, and Deserialize reads that record back into a new instance. Equals compares
 * the name case-insensitively and the two flags exactly.
 */
using System;
using System.Windows.Forms;
using CreateInstaller.Common;
using CreateInstaller.Common.Exceptions;

namespace CreateInstaller.Modules.WindowsMetaServer
{
    public class ServerDatabase : ISerializable
    {
        internal string Name = String.Empty;
        internal bool Odbc = false;
        internal bool Overwrite = true;

        public Guid TypeId
        {
            get { return new Guid(@"{FD98AE82-3D4A-4815-B62F-B716D4F30C6D}"); }
        }

        public string Label
        {
            get { return @"MetaServer, Database"; }
        }

        public string Category
        {
            get { return @"Settings"; }
        }

        // ISerializable interface
        public ISerializable Deserialize(TextDeserializer reader)
        {
            // Only version 0 is accepted, and any other version throws. The fields must be read in
            // the same order Serialize writes them: name, ODBC flag, overwrite flag. The result is
            // a new instance, so the instance this is called on is used only as a factory.
            var version = reader.ReadInt32();
            if (0 == version)
                return new ServerDatabase
                {
                    Name = reader.ReadString(), Odbc = reader.ReadBoolean(), Overwrite = reader.ReadBoolean()
                };

            throw new Exception(@"Deserialization: Unexpected version.");
        }

        public void Serialize(TextSerializer writer)
        {
            writer.Write(0); // version
            writer.Write(Name);
            writer.Write(Odbc);
            writer.Write(Overwrite);
        }

        public override bool Equals(object module)
        {
            // A null argument or one of another type is unequal. The name comparison uses the
            // current culture and ignores case, so "Main" and "main" match.
            if ((module as ServerDatabase) == null)
            {
                return false;
            }
            else if (String.Compare(Name, ((ServerDatabase) module).Name, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                return false;
            }

            if (Odbc != ((ServerDatabase) module).Odbc)
            {
                return false;
            }

            if (Overwrite != ((ServerDatabase) module).Overwrite)
            {
                return false;
            }

            return true;
        }
    }
}
