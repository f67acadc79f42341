/*
 * Lets code that expects an IWaitDialog report to an IProgress<string[]> instead, so it can run
 * off the UI thread. Each setter sends a two-element array: a tag (Profile, Progress or
 * Percentage) and the value as text. Close and Dispose do nothing.
 */
using System;

namespace CreateInstaller.Dialogs
{
	public class WaitRedirect : Common.IWaitDialog, IDisposable
    {
        private readonly IProgress<string[]> m_Progress;

        internal WaitRedirect(IProgress<string[]> progress)
		{
            m_Progress = progress;
		}

        public string ProfileName
        {
            set
            {
                m_Progress.Report(new string[] { "Profile", value });
            }
        }

        public string Progress
        { 
            set
            { 
                m_Progress.Report(new string[] { "Progress", value }); 
            }
        }

        public int ProgressPercentage 
        { 
            set
            { 
                m_Progress.Report(new string[] { "Percentage", value.ToString() }); 
            }
        }

        public void Close() { }

        public void Dispose() { }
    }
}
