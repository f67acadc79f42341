using System;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// An action the scan settings carry out the next time a job is opened.
    /// </summary>
    [Serializable]
    public class LoadAction
    {
    }
}
