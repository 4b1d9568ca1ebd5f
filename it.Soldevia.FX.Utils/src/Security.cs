/*
 * EncryptString and DecryptString turn a string into Base64 and back using AES. Both build their
 * AES object through CreateAes, so the same key, or a null key on both sides, is needed for a
 * round trip. The Base64 text holds the random IV followed by the ciphertext, and decryption reads
 * the IV back from that prefix.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace it.Soldevia.FX.Utils
{
    /// <summary>
    /// Encrypts short strings (stored credentials) with AES; the key is derived from the given
    /// password, or from the built-in one when the password is null.
    /// </summary>
    public static class Security
    {
        private const string DefaultKey = "it.Soldevia.FX.Utils.Security";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("FX.Utils.Salt");

        public static string EncryptString(string text, string key)
        {
            // Null and empty text come back unchanged, without encrypting.
            if (string.IsNullOrEmpty(text)) return text;
            using (Aes aes = CreateAes(key))
            {
                // A new random IV is used for each call, so encrypting the same text twice gives
                // different output.
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    // The IV is written before the ciphertext; DecryptString expects it in this
                    // place.
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(text);
                        cs.Write(data, 0, data.Length);
                    }
                    // The CryptoStream has already been disposed here, which writes the final
                    // padded block. Reading the stream earlier would lose that block.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string DecryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text)) return text;
            // Text that is not valid Base64 throws a FormatException.
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes(key))
            {
                // The IV is BlockSize / 8 bytes, which is 16 for AES. Data shorter than that makes
                // Array.Copy throw.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, iv.Length, data.Length - iv.Length);
                    }
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            // The password, or DefaultKey when the password is null, goes through PBKDF2 with the
            // fixed salt and 1000 iterations. The 32 bytes it yields make a 256-bit key.
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key ?? DefaultKey, Salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
}
