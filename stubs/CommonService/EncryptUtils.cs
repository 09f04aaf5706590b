// Stand-in for the maker's shared library CommonService (Utils.Crypto), which can't be had here.
using System;
using System.Security.Cryptography;
using System.Text;

namespace CommonService.Utils.Crypto
{
    public class EncryptUtils
    {
        /// <summary>The MD5 of the text's bytes in the given charset, as lower-case hex.</summary>
        public static string GetMD5(string text, string charset)
        {
            byte[] hash = MD5.HashData(Encoding.GetEncoding(charset).GetBytes(text));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
