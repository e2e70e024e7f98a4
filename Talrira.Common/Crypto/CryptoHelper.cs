using PCLCrypto;
using System;

namespace Talrira.Common.Crypto
{
    public static class CryptoHelper
    {
        /// <summary>
        /// Converts an array of bytes into a string filled with hex chars aka: "deadff89cd7a6891"
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesToByteCodeString(byte[] bytes) => BitConverter.ToString(bytes).Replace("-", "").ToLower();

        /// <summary>
        /// Converts a string containing hex bytes into an array of bytes.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static byte[] ByteCodeStringToBytes(string text)
        {
            // This is the inverse of BytesToByteCodeString. An odd-length or non-hex string
            // throws.
            byte[] bytes = new byte[text.Length >> 1];
            for (int i = 0; i < text.Length; i += 2) 
                bytes[i >> 1] = Convert.ToByte(text.Substring(i, 2), 16);
            return bytes;
        }

        public static string GetRandomString(int len)
        {
            // The result has 2 * len hex characters, for example 16 for len 8.
            var buf = WinRTCrypto.CryptographicBuffer.GenerateRandom(len);
            return BytesToByteCodeString(buf);
        }
    }
}
