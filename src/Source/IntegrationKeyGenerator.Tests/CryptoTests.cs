using System;
using System.Text;
using PTC;
using Xunit;

namespace IntegrationKeyGenerator.Tests
{
    public class CryptoTests
    {
        [Fact]
        public void EncryptHidesPasswordAndIsRepeatable()
        {
            string encrypted = Crypto.Encrypt("secret password");
            byte[] bytes = Convert.FromBase64String(encrypted);
            Assert.DoesNotContain("secret password", Encoding.Latin1.GetString(bytes));

            Assert.Equal(encrypted, Crypto.Encrypt("secret password"));
            Assert.NotEqual(encrypted, Crypto.Encrypt("other password"));
            Assert.NotEmpty(Convert.FromBase64String(Crypto.Encrypt("")));
        }

        [Fact]
        public void CredentialFollowsUserNameAndPassword()
        {
            Crypto crypto = new Crypto();
            string key = crypto.CreateIntegrationCredential("ab", "c");

            Assert.Equal(key, new Crypto().CreateIntegrationCredential("ab", "c"));
            Assert.NotEqual(key, crypto.CreateIntegrationCredential("ab", "d"));
            Assert.NotEqual(key, crypto.CreateIntegrationCredential("xb", "c"));
            Assert.NotEqual(key, crypto.CreateIntegrationCredential("a", "bc"));
        }
    }
}
