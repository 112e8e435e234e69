namespace VeltaLor.Infrastructure.Security
{
    /// <summary>
    /// How the user proves identity at log in (appSettings key SecurityMode).
    /// </summary>
    public enum SecurityMode
    {
        Password,
        OTP,
        RSA,
        RSA_KEY
    }
}
