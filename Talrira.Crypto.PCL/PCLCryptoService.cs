/*
 * Wraps PCLCrypto's AES-CBC with PKCS7 padding and its SHA-256 and SHA-384 hashing in string-based
 * methods, and each public async method runs its work through Task.Factory.StartNew. Keys and IVs
 * are strings whose ASCII bytes are used directly. Plain text is UTF-8, and binary results pass
 * through CryptoHelper's byte-code string form. AesEncrypt and AesDecrypt must agree on whether an
 * IV is passed, because without one the IV text travels in front of the cipher text.
 */
using PCLCrypto;
using System;
using System.Threading.Tasks;
using System.Text;
using Talrira.Crypto.Abstractions;
using Talrira.Common.Crypto;

namespace Talrira.Crypto.PCL
{
    public class PCLCryptoService : ICryptoService
    {
        public Task<string> AesEncrypt(string text, string key, string iv = null)
        {
            return Task.Factory.StartNew(() =>
            {
                ISymmetricKeyAlgorithmProvider keys = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
                // The length is counted in characters; because the key bytes come from ASCII
                // encoding, 16, 24 and 32 select AES-128, AES-192 and AES-256.
                if (key.Length != 16 && key.Length != 24 && key.Length != 32) throw new ArgumentException("Key should be 16, 24 or 32 bytes long");
                byte[] keyBuffer = Encoding.ASCII.GetBytes(key);
                byte[] textBuffer = Encoding.UTF8.GetBytes(text);
                ICryptographicKey aesKey = keys.CreateSymmetricKey(keyBuffer);
                // Without a given IV a random one is made and put in front of the cipher text.
                string ivText = iv ?? GetRandomAesIV();
                byte[] ivBuffer = Encoding.ASCII.GetBytes(ivText);
                // The IV text itself is prepended, not its bytes. With an explicit IV only the
                // cipher part is returned, and the caller must keep the IV.
                return (iv == null ? ivText : "") + CryptoHelper.BytesToByteCodeString(WinRTCrypto.CryptographicEngine.Encrypt(aesKey, textBuffer, ivBuffer));
            });
        }
        public Task<string> AesDecrypt(string cipherText, string key, string iv = null)
        {
            return Task.Factory.StartNew(() =>
            {
                ISymmetricKeyAlgorithmProvider keys = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
                byte[] keyBuffer = Encoding.ASCII.GetBytes(key);
                ICryptographicKey aesKey = keys.CreateSymmetricKey(keyBuffer);
                // Without a given IV, the IV is the start of the cipher text.
                byte[] textBuffer = CryptoHelper.ByteCodeStringToBytes(iv == null ? cipherText.Substring(keys.BlockLength) : cipherText);
                // The prefix cut is keys.BlockLength characters, which is 16 for AES, and its
                // ASCII bytes become the 16-byte IV.
                byte[] ivBuffer = Encoding.ASCII.GetBytes(iv ?? cipherText.Substring(0, keys.BlockLength));
                byte[] plainTextBuffer = WinRTCrypto.CryptographicEngine.Decrypt(aesKey, textBuffer, ivBuffer);
                return Encoding.UTF8.GetString(plainTextBuffer);
            });
        }

        public Task<string> SHA256Async(string text, ISalt salt)
        {
            return Task.Factory.StartNew(() =>
            {
                IHashAlgorithmProvider hasher = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Sha256);
                return SHA(hasher, salt.ApplyTo(text));
            });
        }

        public Task<string> SHA384Async(string text, ISalt salt)
        {
            return Task.Factory.StartNew(() =>
            {
                IHashAlgorithmProvider hasher = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Sha384);
                return SHA(hasher, salt.ApplyTo(text));
            });
        }

        /// <summary>
        /// Both hash methods share this helper. The salt has already changed the text, so the same
        /// salt is needed to reproduce a hash.
        /// </summary>
        private string SHA(IHashAlgorithmProvider hasher, string saltedText)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(saltedText);
            return CryptoHelper.BytesToByteCodeString(hasher.HashData(buffer));
        }

        /// <summary>
        /// Gets a random AES key
        /// </summary>
        /// <returns>Aes key as string</returns>
        public string GetRandomAesKey()
        {
            ISymmetricKeyAlgorithmProvider keys = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            // Draws BlockLength random bytes, which is 16 for AES, before encoding them.
            return CryptoHelper.BytesToByteCodeString(WinRTCrypto.CryptographicBuffer.GenerateRandom(keys.BlockLength));
        }

        /// <summary>
        /// Gets a random AES initialization vector of half the block length in bytes
        /// </summary>
        /// <returns>Aes IV key as string</returns>
        public string GetRandomAesIV()
        {
            ISymmetricKeyAlgorithmProvider keys = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            // Draws 8 random bytes for AES. The encoded string must be exactly BlockLength
            // characters, because AesDecrypt splits off that many characters as the IV.
            return CryptoHelper.BytesToByteCodeString(WinRTCrypto.CryptographicBuffer.GenerateRandom(keys.BlockLength / 2));
        }
    }
}
