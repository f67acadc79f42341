/*
 * Event data carrying whether an OCR request covers only the current zone.
 */
using System;

namespace Galtarix.Eclipse.JobsManagement
{
    public class OcrEventArgs : EventArgs
    {
        public readonly bool OnlyCurrentZone = true;

        public OcrEventArgs(bool onlyCurrentZone)
        {
            OnlyCurrentZone = onlyCurrentZone;
        }
    }
}
