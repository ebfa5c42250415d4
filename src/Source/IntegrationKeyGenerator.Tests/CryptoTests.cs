/*
 * Tests Crypto against a fixed 32-byte key in PTC_INTEGRATION_KEY: one test decrypts Encrypt's
 * output by hand from its leading IV, the other checks that the credential changes with user name,
 * password and key.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using PTC;
using Xunit;

namespace IntegrationKeyGenerator.Tests
{
    public class CryptoTests
    {
        private static readonly byte[] testKey = new byte[32];

        /// <summary>
        /// xUnit builds a new instance for each test, so this resets the process-wide variable
        /// before every test, undoing the key change made in the credential test.
        /// </summary>
        public CryptoTests()
        {
            testKey[0] = 1;
            Environment.SetEnvironmentVariable("PTC_INTEGRATION_KEY", Convert.ToBase64String(testKey));
        }

        [Fact]
        public void EncryptHidesPasswordAndCanBeDecrypted()
        {
            string encrypted = Crypto.Encrypt("secret password");
            byte[] bytes = Convert.FromBase64String(encrypted);
            // Latin1 maps each byte to one character, so this searches the raw bytes for the plain
            // text.
            Assert.DoesNotContain("secret password", Encoding.Latin1.GetString(bytes));

            // The IV comes first; the integration decrypts the rest with the key
            byte[] iv = new byte[16];
            Array.Copy(bytes, iv, iv.Length);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(testKey, iv))
            {
                Assert.Equal("secret password", Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, iv.Length, bytes.Length - iv.Length)));
            }
            // A new random IV on each call makes two encryptions of the same text differ.
            Assert.NotEqual(encrypted, Crypto.Encrypt("secret password"));
        }

        [Fact]
        public void CredentialFollowsUserNameAndPassword()
        {
            Crypto crypto = new Crypto();
            string key = crypto.CreateIntegrationCredential("ab", "c");

            Assert.Equal(key, new Crypto().CreateIntegrationCredential("ab", "c"));
            Assert.NotEqual(key, crypto.CreateIntegrationCredential("ab", "d"));
            Assert.NotEqual(key, crypto.CreateIntegrationCredential("xb", "c"));
            // Both pairs join to "abc", but the length prefix turns them into "2:abc" and "1:abc".
            Assert.NotEqual(key, crypto.CreateIntegrationCredential("a", "bc"));

            Environment.SetEnvironmentVariable("PTC_INTEGRATION_KEY", Convert.ToBase64String(new byte[32]));
            Assert.NotEqual(key, crypto.CreateIntegrationCredential("ab", "c"));
        }
    }
}
