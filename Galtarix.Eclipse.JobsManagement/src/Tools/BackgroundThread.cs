using System;
using System.Threading;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// A background worker thread that calls ThreadProc over and over, a short while apart,
    /// until it is paused or stopped. ThreadProc should return soon once PauseRequested is set.
    /// </summary>
    public class BackgroundThread
    {
        /// <summary>
        /// The wait, in milliseconds, between two calls of ThreadProc.
        /// </summary>
        private const int IntervalMilliseconds = 100;

        private readonly ManualResetEvent _running = new ManualResetEvent(true);
        private readonly ManualResetEvent _stopped = new ManualResetEvent(false);
        private Thread _thread;

        /// <summary>
        /// The work done on each round; it receives the object given to Start.
        /// </summary>
        public Action<object> ThreadProc { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Set while the thread is paused, from Pause until Resume.
        /// </summary>
        public bool PauseRequested { get; private set; }

        /// <summary>
        /// Starts the thread running, unless it is already started.
        /// </summary>
        public void Start(object data)
        {
            if (_thread != null)
                return;
            _thread = new Thread(Run) { Name = Name, IsBackground = true };
            _thread.Start(data);
        }

        /// <summary>
        /// Lets the round in progress end early and holds the thread after it.
        /// </summary>
        public void Pause()
        {
            PauseRequested = true;
            _running.Reset();
        }

        public void Resume()
        {
            PauseRequested = false;
            _running.Set();
        }

        /// <summary>
        /// Ends the thread after the round in progress and waits for it.
        /// </summary>
        public void Stop()
        {
            PauseRequested = true;
            _stopped.Set();
            Thread thread = _thread;
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join();
            _thread = null;
        }

        private void Run(object data)
        {
            WaitHandle[] runningOrStopped = { _stopped, _running };
            // WaitAny returns 0 (stopped) before 1 (running) when both are set.
            while (WaitHandle.WaitAny(runningOrStopped) != 0)
            {
                Action<object> threadProc = ThreadProc;
                if (threadProc != null)
                    threadProc(data);
                if (_stopped.WaitOne(IntervalMilliseconds))
                    break;
            }
        }
    }
}
