/*
 * Defines the store of registered export connectors: reading them and their last write time,
 * registering and unregistering one, and finding a job that uses one.
 */
using System;
using System.IO;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// Keeps the registered export connectors.
    /// </summary>
    public interface IExportConnectorStorage
    {
        DateTime GetLastWriteDateTime();
        Stream GetConnectors();
        void Register(Stream connector);
        void UnRegister(Guid scriptId, string localizedName);
        string IsConnectorInUse(Guid scriptID);
    }
}
