/*
 * Exception type that carries only a message, passed straight to Exception.
 */
using System;

namespace VeltaLor.FoxX.MarketStructureInfrastructure.Exceptions
{
    public class MarketStructureException : Exception
    {
        public MarketStructureException(string message) 
            : base(message) { }
    }
}
