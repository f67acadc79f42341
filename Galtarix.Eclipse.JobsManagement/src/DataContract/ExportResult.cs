using System;

namespace Galtarix.Eclipse.DataContract
{
    /// <summary>
    /// Part of a remote export's status, kept as the export sends it.
    /// </summary>
    [Serializable]
    public class ExportResult
    {
    }
}
