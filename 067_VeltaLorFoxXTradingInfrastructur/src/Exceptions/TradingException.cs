using System;

namespace VeltaLor.FoxX.TradingInfrastructure.Exceptions
{
    public class TradingException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TradingException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TradingException(string message) : base(message)
        {
        }
    }
}
