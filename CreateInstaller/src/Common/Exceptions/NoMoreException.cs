/*
 * Message-only exception; GetSpecialName throws it when an application path is missing from the
 * registry.
 */
using System;

namespace CreateInstaller.Common.Exceptions
{
    public class NoMoreException : Exception
    {
        public NoMoreException(string message) : base(message)
        {
        }
    }
}
