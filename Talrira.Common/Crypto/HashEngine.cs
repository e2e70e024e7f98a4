/*
 * Hashes salted text with SHA-256 or SHA-384 on a background task and returns the digest as
 * lowercase hex. Both public methods check the salt length inside the task, so a salt that is too
 * short faults the returned task. Both then call SHA, which hashes the UTF-8 bytes of the salt
 * followed by the text.
 */
using PCLCrypto;
using System;
using System.Text;
using System.Threading.Tasks;

namespace Talrira.Common.Crypto
{
    public static class HashEngine
    {
        public static Task<string> SHA256Async(string text, string salt)
        {
            return Task.Factory.StartNew(() =>
            {
                if (salt.Length < 32)
                    throw new ArgumentException(String.Format("Salt should be at least {0} bytes long", 32));

                var hasher = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Sha256);
                return SHA(hasher, text, salt);
            });
        }

        public static Task<string> SHA384Async(string text, string salt)
        {
            return Task.Factory.StartNew(() =>
            {
                if (salt.Length < 48)
                    throw new ArgumentException(String.Format("Salt should be at least {0} bytes long", 48));

                var hasher = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Sha384);
                return SHA(hasher, text, salt);
            });
        }

        private static string SHA(IHashAlgorithmProvider hasher, string text, string salt)
        {
            var dataBuffer = Encoding.UTF8.GetBytes(salt + text);

            // A 32-byte SHA-256 digest becomes 64 hex characters; SHA-384 gives 96.
            return CryptoHelper.BytesToByteCodeString(hasher.HashData(dataBuffer));
        }

    }
}
