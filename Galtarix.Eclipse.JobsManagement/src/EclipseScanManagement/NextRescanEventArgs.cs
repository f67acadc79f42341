using System;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// A rescanned sheet was taken and more sheets wait in the feeder: a handler that wants the
    /// next one calls EclipseScanManager.Rescan again, otherwise the rescan ends.
    /// </summary>
    public class NextRescanEventArgs : EventArgs
    {
    }
}
