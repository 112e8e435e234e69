/*
 * Exception type that carries a message together with the inner exception that caused it.
 */
using System;

namespace VeltaLor.Infrastructure.Persistence.Exception
{
    public class PersistenceEncryptionException : System.Exception 
    {
        public PersistenceEncryptionException(string message, System.Exception exception) : base(message, exception)
        { }
    }
}
