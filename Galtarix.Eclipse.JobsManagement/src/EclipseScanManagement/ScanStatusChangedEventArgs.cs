/*
 * Event data that carries the new scan status with a scan status change; the status is fixed once
 * constructed.
 */
using System;

namespace Galtarix.Eclipse.EclipseScanManagement
{
    public class ScanStatusChangedEventArgs : EventArgs
    {
        public ScanStatusChangedEventArgs(EclipseScanStatus mode)
        {
            Mode = mode;
        }

        public EclipseScanStatus Mode { get; private set; }
    }
}
