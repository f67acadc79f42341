using System;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// The settings of the folder scanner ("FolderScan"): the folder whose image files it feeds,
    /// and whether each file starts a new document.
    /// </summary>
    [Serializable]
    public class FolderScan
    {
        public string FolderPath { get; set; }

        public bool NewSheetPerFile { get; set; }

        public FolderScan Clone()
        {
            return (FolderScan)MemberwiseClone();
        }
    }
}
