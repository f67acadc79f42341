/*
 * Message-only exception that Utilities throws when a required installation is missing.
 */
using System;

namespace CI_Build.Common.Exceptions {
    public class NoMoreException : Exception {
        public NoMoreException(string message) : base(message) { }
    }
}
