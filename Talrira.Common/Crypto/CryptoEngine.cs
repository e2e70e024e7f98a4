using PCLCrypto;
using System;
using System.Text;
using System.Threading.Tasks;

namespace Talrira.Common.Crypto
{
    /// <summary>
    /// Each async method runs its work on a task, so an argument error faults the returned task
    /// when it is awaited rather than throwing at the call.
    /// </summary>
    public static class CryptoEngine
    {
        /// <summary>
        /// Encrypts a piece of text asynchronously using AES symmetrical encryption.
        /// </summary>
        /// <param name="text">Text to encrypt</param>
        /// <param name="key">Key to encrypt with, should be a Cryptographically Secure Pseudo-Random Number Generator containing 16 bytes of data</param>
        /// <returns>Encrypted Cipher Text</returns>
        public static Task<string> AesEncrypt(string text, string key, string iv = null)
        {
            return Task.Factory.StartNew(() =>
            {
                var aes = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);

                // This counts characters, not bytes. ASCII gives one byte per character, so 16, 24
                // or 32 characters select AES-128, AES-192 or AES-256.
                if (key.Length != 16 && key.Length != 24 && key.Length != 32)
                    throw new ArgumentException("Key should be 16, 24 or 32 bytes long");

                var keyBuffer = Encoding.ASCII.GetBytes(key);
                var dataBuffer = Encoding.UTF8.GetBytes(text);

                var symmetricKey = aes.CreateSymmetricKey(keyBuffer);
                // Without a given IV a random one is made and put in front of the cipher text.
                var ivText = iv ?? GetRandomAesIV();
                // The IV string's characters become its bytes. GetRandomAesIV returns 16 hex
                // characters, which is exactly one 16-byte AES block.
                var initializationVector = Encoding.ASCII.GetBytes(ivText);

                // Example: a 5-byte text pads to one 16-byte block, giving 32 hex characters. With
                // a generated IV prefixed, the result is 48 characters.
                return (iv == null ? ivText : "") + CryptoHelper.BytesToByteCodeString(WinRTCrypto.CryptographicEngine.Encrypt(symmetricKey, dataBuffer, initializationVector));
            });
        }

        /// <summary>
        /// Decrypts a piece of encrypted text asynchronously
        /// </summary>
        /// <param name="cipherText">Text to decrypt</param>
        /// <param name="key">AES Key</param>
        /// <returns></returns>
        public static Task<string> AesDecrypt(string cipherText, string key, string iv = null)
        {
            return Task.Factory.StartNew(() =>
            {
                var aes = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
                var keyBuffer = Encoding.ASCII.GetBytes(key);

                var symmetricKey = aes.CreateSymmetricKey(keyBuffer);
                // Without a given IV, the IV is the start of the cipher text.
                var cipherBuffer = CryptoHelper.ByteCodeStringToBytes(iv == null ? cipherText.Substring(aes.BlockLength) : cipherText);
                // The prefix is BlockLength (16) characters, matching the hex IV that AesEncrypt
                // prepends. When iv is passed, cipherText must not contain a prefix.
                var initializationVector = Encoding.ASCII.GetBytes(iv ?? cipherText.Substring(0, aes.BlockLength));

                var bytes = WinRTCrypto.CryptographicEngine.Decrypt(symmetricKey, cipherBuffer, initializationVector);

                return Encoding.UTF8.GetString(bytes);
            });
        }

        /// <summary>
        /// BlockLength (16) random bytes give 32 hex characters, which AesEncrypt reads as a
        /// 32-byte key.
        /// </summary>
        public static string GetRandomAesKey()
        {
            var aes = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            return CryptoHelper.GetRandomString(aes.BlockLength);
        }

        public static string GetRandomAesIV()
        {
            var aes = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            // This asks for half the block length in random bytes because hex doubles it: 8 bytes
            // give 16 characters, one block.
            return CryptoHelper.GetRandomString(aes.BlockLength / 2);
        }
    }
}
