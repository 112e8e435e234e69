/*
 * Exception type derived from ApplicationException that only passes a message string to its base.
 */
namespace VeltaLor.LogInInfrastructure.Exceptions
{
    using System;

    public class BrokerStoreException : ApplicationException
    {
        public BrokerStoreException(string message) : base (message)
        {

        }
    }
}
