using System;

namespace VeltaLor.Infrastructure.Encryption
{
    /// <summary>
    /// Entry point of the encryption the product uses to hide its own settings and passwords.
    /// That scheme is not part of this build: a value without the encryption mark is handed back
    /// as it is, a marked value is refused, and password encryption is refused (it is used only
    /// when the EnablePasswordEncryption setting is on).
    /// </summary>
    public static class AesEncryption
    {
        /// <summary>
        /// Prefix that marks an encrypted value.
        /// </summary>
        public const string EncryptedMark = "http://encrypted/";

        public const string PassKey = "";

        public static string DecryptString(string value)
        {
            if (value != null && value.StartsWith(EncryptedMark, StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Encrypted settings are not supported by this build; give the value in plain text.");
            return value;
        }

        public static string PassEncryption(string text, string key)
        {
            throw new NotSupportedException("Password encryption is not supported by this build; turn EnablePasswordEncryption off.");
        }
    }
}
