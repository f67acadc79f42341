/*
 * Carries a flag telling the OCR setup form handler whether the mini toolbar opened it.
 */
using System;

namespace Galtarix.Eclipse.JobsManagement
{
   public class OCRSetupFormEventArgs : EventArgs
   {
       public readonly bool callFromMiniToolbar;

       public OCRSetupFormEventArgs(bool callFromMiniToolbar)
       {
           this.callFromMiniToolbar = callFromMiniToolbar;
       }
   }
}
