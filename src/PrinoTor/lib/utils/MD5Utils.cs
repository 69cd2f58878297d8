using System;
using System.Security.Cryptography;
using System.Text;

namespace prinotor.lib.utils
{
    public class MD5Utils
    {
        /// <summary>
        /// The MD5 of the text's UTF-8 bytes, as 32 lower-case hex digits.
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(input));
            return BitConverter.ToString(hash).Replace("-", "").ToLower();
        }

        public static bool VerifyMd5Hash(string input, string hash)
        {
            return StringComparer.OrdinalIgnoreCase.Compare(GetMd5Hash(input), hash) == 0;
        }
    }
}
