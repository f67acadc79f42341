using System;
using System.IO;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// Holds the documents or pages copied or cut in the application (in this process only), and
    /// tells how files on the system clipboard were put there.
    /// </summary>
    public class ClipboardManager
    {
        /// <summary>
        /// The clipboard format in which the file manager tells whether files were copied or cut.
        /// </summary>
        private const string DropEffectFormat = "Preferred DropEffect";
        private const int DropEffectMove = 2;

        private static readonly Lazy<ClipboardManager> Instance = new Lazy<ClipboardManager>(() => new ClipboardManager());

        private readonly object _contentLock = new object();
        private object _content;
        private bool _isCopied = true;

        public static ClipboardManager GetInstance()
        {
            return Instance.Value;
        }

        private ClipboardManager()
        {
        }

        /// <summary>
        /// Whether the image on the system clipboard came from the first page copied in Express;
        /// such an image is not offered for pasting.
        /// </summary>
        public bool IsFirstpageCopiedFromKXP { get; set; }

        /// <summary>
        /// The copied or cut documents (List of DiskDocument) or pages (SortedList of DiskPage lists
        /// by document number), or null when nothing is held.
        /// </summary>
        public object Get()
        {
            lock (_contentLock)
            {
                return _content;
            }
        }

        /// <summary>
        /// Replaces the content; isCopied false means it was cut.
        /// </summary>
        public void Set(object content, bool isCopied)
        {
            lock (_contentLock)
            {
                _content = content;
                _isCopied = isCopied;
            }
        }

        public bool IsCopied()
        {
            lock (_contentLock)
            {
                return _isCopied;
            }
        }

        /// <summary>
        /// Whether the files on the system clipboard were cut rather than copied.
        /// </summary>
        public bool IsCut()
        {
            try
            {
                MemoryStream dropEffect = Clipboard.GetData(DropEffectFormat) as MemoryStream;
                if (dropEffect == null || dropEffect.Length < 4)
                    return false;
                byte[] bytes = dropEffect.ToArray();
                return (BitConverter.ToInt32(bytes, 0) & DropEffectMove) != 0;
            }
            catch (Exception ex)
            {
                // The system clipboard may be busy or out of reach (as in ContainsFileDropList's
                // callers), or there may be no display at all: nothing is known to be cut then.
                if (ex is System.Runtime.InteropServices.ExternalException || ex is UnauthorizedAccessException
                    || ex is InvalidOperationException || ex is TypeInitializationException)
                    return false;
                throw;
            }
        }
    }
}
