/*
 * Holds one destination file entry: its name, optional date, size and an arbitrary tag, with the
 * name used as its display text.
 */
using System;

namespace CreateInstaller.Destination
{
    public class DestFile
    {
        public string Name;
        public DateTime? Date;
        public long Size;

        public object Tag;

        internal DestFile(string name, DateTime? date, long size, object tag = null)
        {
            Name = name;
            Date = date;
            Size = size;

            Tag = tag;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
