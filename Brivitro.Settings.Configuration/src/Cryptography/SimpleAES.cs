using System;
using System.Security.Cryptography;
using System.Text;

namespace Brivitro.Settings.Cryptography
{
    /// <summary>
    /// Symmetric AES encryption of short secrets (connection strings, passwords, keys) kept in
    /// settings files and command lines. The text form of an encrypted value is Base64.
    /// </summary>
    public class SimpleAES
    {
        private static readonly byte[] Key =
        {
            0xEE, 0xAC, 0x07, 0xA5, 0x44, 0x99, 0xBD, 0x17, 0xD6, 0x93, 0xC5, 0xC1, 0x6A, 0xF5, 0x9A, 0x9E,
            0x9C, 0x56, 0x9F, 0x39, 0xD3, 0xFF, 0xB5, 0x1E, 0x14, 0xC9, 0x3C, 0xEB, 0x17, 0x4D, 0x63, 0xCE
        };

        private static readonly byte[] Vector =
        {
            0x95, 0xA6, 0xF5, 0xCE, 0x74, 0x98, 0x82, 0xAD, 0x0D, 0x2A, 0x55, 0xB3, 0x72, 0x1B, 0x0A, 0x5C
        };

        /// <summary>
        /// Encrypts the text and returns it in its Base64 text form.
        /// </summary>
        public string EncryptToString(string textValue)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                var bytes = aes.EncryptCbc(Encoding.UTF8.GetBytes(textValue ?? string.Empty), Vector);
                return Convert.ToBase64String(bytes);
            }
        }

        /// <summary>
        /// Decrypts a value made by <see cref="EncryptToString"/>. Throws when the value is not a valid
        /// encrypted text.
        /// </summary>
        public string DecryptString(string encryptedString)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                var bytes = aes.DecryptCbc(Convert.FromBase64String(encryptedString), Vector);
                return Encoding.UTF8.GetString(bytes);
            }
        }

        /// <summary>
        /// Returns the encrypted text form of the value.
        /// </summary>
        public static string GetEncrypted(string textValue)
        {
            return new SimpleAES().EncryptToString(textValue);
        }

        /// <summary>
        /// Returns the decrypted value, or an empty string when the value cannot be decrypted
        /// (it is empty, plain text or was encrypted with another key).
        /// </summary>
        public static string GetDecrypted(string encryptedString)
        {
            if (string.IsNullOrEmpty(encryptedString))
            {
                return string.Empty;
            }

            try
            {
                return new SimpleAES().DecryptString(encryptedString);
            }
            catch (FormatException)
            {
                return string.Empty;
            }
            catch (CryptographicException)
            {
                return string.Empty;
            }
        }
    }
}
