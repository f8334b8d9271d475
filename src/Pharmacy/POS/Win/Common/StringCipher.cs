/*
 * Encrypts and decrypts strings with AES using a fixed built-in key and an all-zero IV, and passes
 * ciphertext as Base64. DecryptString only reverses EncryptString when both use the same key.
 * Because the IV never changes, equal plaintexts always give equal ciphertexts.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Pharmacy.POS.Win.Common
{
    internal static class StringCipher
    {
        /// <summary>
        /// Padded to 16 characters, which gives 16 UTF-8 bytes and so a 128-bit AES key.
        /// </summary>
        private static string key { get; set; } = "2e9c70b8-49eb".PadRight(16, '0');

        public static string EncryptString(string plainText)
        {
            byte[] iv = new byte[16];
            byte[] array;

            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;

                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream((Stream)memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter((Stream)cryptoStream))
                        {
                            streamWriter.Write(plainText);
                        }
                        // Read only after the writer is disposed, which flushes the text and
                        // closes the CryptoStream so the final padded block is written. An empty
                        // or null input still yields one 16-byte block, which is 24 Base64
                        // characters.
                        array = memoryStream.ToArray();
                    }
                }
            }

            return Convert.ToBase64String(array);
        }
        public static string DecryptString(string cipherText)
        {
            byte[] iv = new byte[16];
            // Throws if the text is not valid Base64.
            byte[] buffer = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                using (MemoryStream memoryStream = new MemoryStream(buffer))
                {
                    using (CryptoStream cryptoStream = new CryptoStream((Stream)memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader((Stream)cryptoStream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
