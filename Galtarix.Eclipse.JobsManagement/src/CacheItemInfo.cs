/*
 * Holds one cached thumbnail byte array and stamps the local time on every read or write of it, so
 * the owning cache can evict its least recently touched entries first; disposing drops the array
 * reference.
 */
using System;

namespace Galtarix.Eclipse.JobsManagement
{
    public class CacheItemInfo : IDisposable
    {
        private byte[] _buffer;
        private bool _disposed;

        public byte[] Buffer
        {
            get
            {
                LastAccessedDataTime = DateTime.Now;
                return _buffer;
            }
            set
            {
                LastAccessedDataTime = DateTime.Now;
                _buffer = value;
            }
        }

        public DateTime LastAccessedDataTime { get; set; }

        ~CacheItemInfo()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Setting Buffer to null here also refreshes LastAccessedDataTime; the finalizer path
        /// skips that and only marks the item disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Release all managed resources.
                if (disposing)
                {
                    Buffer = null;
                    GC.SuppressFinalize(this);
                }
                // Release all unmanaged resources.
                _disposed = true;
            }
        }
    }
}
