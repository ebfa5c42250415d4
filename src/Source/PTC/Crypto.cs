using System;
using System.Security.Cryptography;
using System.Text;

namespace PTC
{
    /// <summary>
    /// Encrypts the password of the integration's software account
    /// and creates its security key
    /// </summary>
    public class Crypto
    {
        // The key the integration uses to decrypt the password and to check
        // the security key. It is kept out of the program: PTC_INTEGRATION_KEY
        // holds it in Base64 (32 bytes).
        private static byte[] Key
        {
            get
            {
                // Read on every access, so a changed variable takes effect on the next call.
                string setting = Environment.GetEnvironmentVariable("PTC_INTEGRATION_KEY");
                if (setting == null)
                    throw new InvalidOperationException("PTC_INTEGRATION_KEY is not set");
                // Length is not checked here. Aes rejects keys that are not 16, 24 or 32 bytes,
                // while HMACSHA256 accepts any length.
                return Convert.FromBase64String(setting);
            }
        }

        // Encrypts the password with AES under a new random IV;
        // the result is the IV followed by the encrypted password, in Base64
        public static string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, aes.IV))
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                byte[] cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                // "secret password" is 15 UTF-8 bytes, padded to one 16-byte block. With the
                // 16-byte IV that gives 32 bytes, or 44 Base64 characters.
                byte[] result = new byte[aes.IV.Length + cipherBytes.Length];
                aes.IV.CopyTo(result, 0);
                cipherBytes.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        // Creates the integration ID from the user name and the password.
        // The length of the user name keeps the two apart.
        public string CreateIntegrationCredential(string userName, string password)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Key))
            {
                // ("ab", "c") gives "2:abc" and ("a", "bc") gives "1:abc". Length counts UTF-16
                // characters, not bytes.
                byte[] data = Encoding.UTF8.GetBytes(userName.Length + ":" + userName + password);
                return Convert.ToBase64String(hmac.ComputeHash(data));
            }
        }
    }
}
