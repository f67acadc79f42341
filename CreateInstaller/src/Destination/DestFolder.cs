/*
 * Holds a destination folder's name, date and full slash-separated path, which the constructor
 * builds from the parent path.
 */
using System;

namespace CreateInstaller.Destination
{
    public class DestFolder
    {
        public string Name;
        public string Path;
        public DateTime Date;

        internal DestFolder(string name, string parentPath, DateTime date)
        {
            Name = name;
            // Example: parent "/" gives "/setup", parent "/a" gives "/a/setup", and an empty
            // parent leaves the path as the bare name.
            Path = string.IsNullOrEmpty(parentPath) ? Name : parentPath == "/" ? "/" + Name : parentPath + "/" + Name;
            Date = date;
        }
    }
}
