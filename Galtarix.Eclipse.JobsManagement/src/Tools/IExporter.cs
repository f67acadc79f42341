using System;
using System.IO;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// An output format a release script can have documents written in (for example PDF). Its
    /// settings are kept with the job, per exporter id, as the text it serializes.
    /// </summary>
    public interface IExporter
    {
        Guid Id { get; }

        void SerializeSettings(Stream stream);

        void DeserializeSettings(Stream stream);
    }
}
