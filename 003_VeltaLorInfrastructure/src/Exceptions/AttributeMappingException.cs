/*
 * Internal exception type built from a message alone.
 */
using System;

namespace VeltaLor.Infrastructure.Exceptions
{
    class AttributeMappingException : Exception
    {
        public AttributeMappingException(string message)
            : base(message)
        {

        }

    }
}
