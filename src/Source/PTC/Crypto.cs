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
        // The key and IV the integration uses to decrypt the password
        // and to check the security key.
        private static readonly byte[] key =
        {
            0x5A, 0x2F, 0x91, 0xC4, 0x3E, 0x77, 0x08, 0xB6, 0xD1, 0x6C, 0x4B, 0xE9, 0x12, 0xA5, 0x80, 0x3D,
            0xF7, 0x26, 0x9B, 0x54, 0xC0, 0x1E, 0x63, 0xAD, 0x38, 0xEF, 0x75, 0x0A, 0xB2, 0x49, 0xD6, 0x81
        };
        private static readonly byte[] iv =
        {
            0x9E, 0x31, 0xC7, 0x04, 0x6B, 0xD8, 0x52, 0xA3, 0x1F, 0xE6, 0x7C, 0x45, 0xB0, 0x29, 0x8D, 0xF3
        };

        // Encrypts the password with AES; the result is Base64
        public static string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(key, iv))
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
            }
        }

        // Creates the integration ID from the user name and the password.
        // The length of the user name keeps the two apart.
        public string CreateIntegrationCredential(string userName, string password)
        {
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                byte[] data = Encoding.UTF8.GetBytes(userName.Length + ":" + userName + password);
                return Convert.ToBase64String(hmac.ComputeHash(data));
            }
        }
    }
}
