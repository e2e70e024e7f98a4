/*
 * Checks that two password-hashing paths agree and that both AES services round-trip text. The
 * hash test feeds the same salt to HashEngine and, wrapped in a Salt, to PCLCryptoService, and
 * expects equal 64-character lowercase hex for one password and a different value for another. The
 * AES test encrypts Greek text twice under one random key with each service, expects the two
 * cipher texts to differ, and expects each to decrypt back.
 */
using System.Threading.Tasks;
using Talrira.Common.Crypto;
using Talrira.Crypto.PCL;
using Talrira.Crypto.Salting;
using Xunit;

namespace Zenmelio.Tests
{
    public class PasswordHashTests
    {
        /// <summary>
        /// Both hash calls must see this exact string; the equality assert holds only if the raw
        /// salt and the Salt built from it hash the same way.
        /// </summary>
        const string UserSalt = "0123456789abcdef0123456789abcdef";

        [Fact]
        public async Task SetPasswordHashMatchesTheLoginHashOfTheSamePassword()
        {
            var login = await HashEngine.SHA256Async("secret1", UserSalt);
            var crypto = new PCLCryptoService();

            Assert.Equal(login, await crypto.SHA256Async("secret1", new Salt(new SaltingStart(), UserSalt, null)));
            Assert.NotEqual(login, await crypto.SHA256Async("secret2", new Salt(new SaltingStart(), UserSalt, null)));
            // Lowercase hex of SHA-256 over UTF-8(salt + password).
            Assert.Equal(64, login.Length);
            Assert.Equal(login.ToLowerInvariant(), login);
        }

        [Fact]
        public async Task AesWithoutAnIvGivesFreshCipherTextsThatDecryptToTheAccentedText()
        {
            const string text = "Καλημέρα Μαρία";
            var key = CryptoEngine.GetRandomAesKey();
            var crypto = new PCLCryptoService();

            var common = await CryptoEngine.AesEncrypt(text, key);
            Assert.NotEqual(common, await CryptoEngine.AesEncrypt(text, key));
            Assert.Equal(text, await CryptoEngine.AesDecrypt(common, key));
            var pcl = await crypto.AesEncrypt(text, key);
            Assert.NotEqual(pcl, await crypto.AesEncrypt(text, key));
            Assert.Equal(text, await crypto.AesDecrypt(pcl, key));
        }
    }
}
