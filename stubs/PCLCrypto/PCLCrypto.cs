// Stand-in for the PCLCrypto package (no registry serves it here): the members Talrira's crypto
// code calls, done on System.Security.Cryptography.
using System.Security.Cryptography;

namespace PCLCrypto
{
    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7
    }

    public enum HashAlgorithm
    {
        Sha256,
        Sha384
    }

    public interface ICryptographicKey
    {
    }

    public interface ISymmetricKeyAlgorithmProvider
    {
        int BlockLength { get; }

        ICryptographicKey CreateSymmetricKey(byte[] keyMaterial);
    }

    public interface IHashAlgorithmProvider
    {
        byte[] HashData(byte[] data);
    }

    public static class WinRTCrypto
    {
        public static SymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider { get; } = new SymmetricKeyAlgorithmProviderFactory();
        public static HashAlgorithmProviderFactory HashAlgorithmProvider { get; } = new HashAlgorithmProviderFactory();
        public static CryptographicEngine CryptographicEngine { get; } = new CryptographicEngine();
        public static CryptographicBuffer CryptographicBuffer { get; } = new CryptographicBuffer();
    }

    public class SymmetricKeyAlgorithmProviderFactory
    {
        // AES-CBC with PKCS7 padding is the only algorithm asked for.
        public ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm) => new AesProvider();
    }

    public class HashAlgorithmProviderFactory
    {
        public IHashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm) => new HashProvider(algorithm);
    }

    public class CryptographicEngine
    {
        public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv) => Transform(key, iv, true, data);

        public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv) => Transform(key, iv, false, data);

        static byte[] Transform(ICryptographicKey key, byte[] iv, bool encrypt, byte[] data)
        {
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = ((AesKey)key).Material;
                // A missing IV means a zero IV.
                aes.IV = iv ?? new byte[aes.BlockSize / 8];
                using (var transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }
    }

    public class CryptographicBuffer
    {
        public byte[] GenerateRandom(int length)
        {
            var buffer = new byte[length];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(buffer);
            }
            return buffer;
        }
    }

    class AesKey : ICryptographicKey
    {
        public byte[] Material;
    }

    class AesProvider : ISymmetricKeyAlgorithmProvider
    {
        public int BlockLength => 16;

        public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial) => new AesKey { Material = keyMaterial };
    }

    class HashProvider : IHashAlgorithmProvider
    {
        readonly HashAlgorithm algorithm;

        public HashProvider(HashAlgorithm algorithm)
        {
            this.algorithm = algorithm;
        }

        public byte[] HashData(byte[] data)
        {
            using (System.Security.Cryptography.HashAlgorithm hasher = algorithm == HashAlgorithm.Sha384 ? (System.Security.Cryptography.HashAlgorithm)SHA384.Create() : SHA256.Create())
            {
                return hasher.ComputeHash(data);
            }
        }
    }
}
