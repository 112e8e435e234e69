/*
 * Exception for theming failures; its constructors pass the message, and optionally the underlying
 * exception, to Exception.
 */
using System;

namespace VeltaLor.Infrastructure.Theming.Exceptions
{
    public class ThemingException : Exception
    {
        public ThemingException(string message)
            : base(message)
        {
        }

        public ThemingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
