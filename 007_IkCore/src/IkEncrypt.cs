using System;
using System.Security.Cryptography;
using System.Text;

namespace IkCore
{
    /// <summary>
    /// AES keyed by the key string, with the result as Base64 text, so every stored item is text
    /// whatever it holds.
    /// </summary>
    public class IkEncrypt
    {
        public string EncodeText(string key, string text)
        {
            return EncodeBinary(key, Encoding.UTF8.GetBytes(text));
        }

        public string DecodeText(string key, string text)
        {
            return Encoding.UTF8.GetString(DecodeBinary(key, text));
        }

        public string EncodeBinary(string key, byte[] data)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform transform = aes.CreateEncryptor())
            {
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public byte[] DecodeBinary(string key, string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform transform = aes.CreateDecryptor())
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Key and IV are hashes of the key string, so any key string gives valid sizes.
        /// </summary>
        private static Aes CreateAes(string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            using (MD5 md5 = MD5.Create())
            {
                aes.Key = sha.ComputeHash(keyBytes);
                aes.IV = md5.ComputeHash(keyBytes);
            }
            return aes;
        }
    }
}
