namespace Galtarix.Eclipse.EclipseStorage
{
    internal class DiskStorage : IJobStorage, IBatchStorage, Galtarix.Eclipse.Toolkit.Storage.IImageStorage, Metadata.IExportConnectorStorage
    {
    }
}
