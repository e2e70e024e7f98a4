using PCLCrypto;
using System;
using System.Text;
using System.Threading.Tasks;

namespace Talrira.Common.Crypto
{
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

                if (key.Length < aes.BlockLength)
                    throw new ArgumentException(String.Format("Key should be {0} bytes long", aes.BlockLength));

                var keyBuffer = Encoding.ASCII.GetBytes(key);
                var dataBuffer = Encoding.ASCII.GetBytes(text);

                var symmetricKey = aes.CreateSymmetricKey(keyBuffer);
                var initializationVector = iv == null ? null : Encoding.ASCII.GetBytes(iv);

                return CryptoHelper.BytesToByteCodeString(WinRTCrypto.CryptographicEngine.Encrypt(symmetricKey, dataBuffer, initializationVector));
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
                var cipherBuffer = CryptoHelper.ByteCodeStringToBytes(cipherText);
                var initializationVector = iv == null ? null : Encoding.ASCII.GetBytes(iv);

                var bytes = WinRTCrypto.CryptographicEngine.Decrypt(symmetricKey, cipherBuffer, initializationVector);

                return Encoding.ASCII.GetString(bytes);
            });
        }

        public static string GetRandomAesKey()
        {
            var aes = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            return CryptoHelper.GetRandomString(aes.BlockLength);
        }

        public static string GetRandomAesIV()
        {
            var aes = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            return CryptoHelper.GetRandomString(aes.BlockLength / 2);
        }
    }
}
