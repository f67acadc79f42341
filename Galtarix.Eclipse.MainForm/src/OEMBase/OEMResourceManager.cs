using System.Drawing;

using Galtarix.Eclipse.MainForm.Properties;

namespace Galtarix.VRS.UI.Common.OEMBase
{
    /// <summary>
    /// The name and art the application shows itself with.
    /// </summary>
    public class OEMResourceManager
    {
        public string ApplicationName
        {
            get { return Resources.ApplicationName; }
        }

        public Icon ApplicationIcon
        {
            get { return Resources.ApplicationIcon; }
        }

        public Image ApplicationMenuImage
        {
            get { return Resources.ApplicationMenuImage; }
        }
    }
}
