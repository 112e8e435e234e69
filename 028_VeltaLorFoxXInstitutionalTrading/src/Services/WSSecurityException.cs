/*
 * Exception type with only a parameterless constructor and no added members.
 */
using System;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Services
{
    class WSSecurityException : Exception
    {
        public WSSecurityException() : base() { }
    }
}
