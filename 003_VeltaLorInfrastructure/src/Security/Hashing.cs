/*
 * Returns the MD5 digest of the input's UTF-8 bytes as 32 lowercase hex characters, two per byte
 * from the x2 format; a null input throws when encoding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace VeltaLor.Infrastructure.Security
{
    public class Hashing
    {
        public static string GetMD5Hash(string input)
        {
            MD5 md5Hash = MD5.Create();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(input);
            data = md5Hash.ComputeHash(data);

            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2").ToLower());
            }
            return sBuilder.ToString();
        }
    }
}
