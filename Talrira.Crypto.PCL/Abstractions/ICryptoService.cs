using System.Threading.Tasks;

namespace Talrira.Crypto.Abstractions
{
    /// <summary>
    /// Symmetric encryption and salted hashing; PCLCryptoService is the implementation.
    /// </summary>
    public interface ICryptoService
    {
        Task<string> AesEncrypt(string text, string key, string iv = null);
        Task<string> AesDecrypt(string cipherText, string key, string iv = null);
        Task<string> SHA256Async(string text, ISalt salt);
        Task<string> SHA384Async(string text, ISalt salt);
        string GetRandomAesKey();
        string GetRandomAesIV();
    }
}
