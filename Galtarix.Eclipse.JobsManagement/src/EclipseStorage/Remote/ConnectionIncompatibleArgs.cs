using System;

namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    /// <summary>
    /// A capture server's notice that it can't serve this program's version.
    /// </summary>
    public class ConnectionIncompatibleArgs : EventArgs
    {
        public ConnectionIncompatibleArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; private set; }
    }
}
