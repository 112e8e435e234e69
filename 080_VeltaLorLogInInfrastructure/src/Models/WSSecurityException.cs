/*
 * Plain exception type that only passes a message string to its base.
 */
namespace VeltaLor.LogInInfrastructure.Models
{
    using System;

    public class WSSecurityException : Exception
    {
        public WSSecurityException(string message) : base(message)
        {

        }
    }
}
