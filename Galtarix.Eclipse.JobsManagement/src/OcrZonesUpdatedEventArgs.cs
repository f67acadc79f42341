/*
 * Event data naming the page whose OCR zones were just updated.
 */
using System;

namespace Galtarix.Eclipse.JobsManagement
{
    public class OcrZonesUpdatedEventArgs : EventArgs
    {
        public OcrZonesUpdatedEventArgs(int onPage)
        {
            OnPage = onPage;
        }
        public readonly int OnPage;
    }
}
