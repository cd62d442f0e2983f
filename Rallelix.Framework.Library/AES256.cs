/*
 * Encrypts and decrypts strings with AES in the library's default CBC mode with PKCS7 padding,
 * using a key and IV taken from text. The same instance, or one built with the same key, IV and
 * encoding, must be used to decrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// AES-256 (CBC, PKCS7) of strings; the key and IV text are cut or padded to 32 and 16 bytes,
    /// and the cipher text is Base64.
    /// </summary>
    public class AES256
    {
        private byte[] Key;
        private byte[] IV;
        private Encoding encoding;

        public AES256(string key, string iv, Encoding encoding)
        {
            this.encoding = encoding;
            Key = encoding.GetBytes(key);
            IV = encoding.GetBytes(iv);
            // Array.Resize truncates longer input and pads shorter input with zero bytes. For
            // example, a 10-byte key gets 22 zero bytes appended.
            Array.Resize(ref Key, 32);
            Array.Resize(ref IV, 16);
        }

        public string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform enc = aes.CreateEncryptor(Key, IV))
            {
                // A null plain text is encrypted as an empty string.
                byte[] data = encoding.GetBytes(plainText ?? "");
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public string Decrypt(string cipherText)
        {
            // Input that SF.IsNullOrEmpty reports as empty returns "" without decrypting.
            if (SF.IsNullOrEmpty(cipherText)) return "";
            using (Aes aes = Aes.Create())
            using (ICryptoTransform dec = aes.CreateDecryptor(Key, IV))
            {
                // Text that is not valid Base64 throws FormatException here.
                byte[] data = Convert.FromBase64String(cipherText);
                return encoding.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
