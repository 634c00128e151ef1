/*
 * Turns a string into the lowercase hex SHA-256 digest of its UTF-8 bytes, and returns null
 * instead of throwing.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Brivitro.App.Helpers.Hash
{
    public static class HashHelper
    {
        public static string ComputeSHA256Hash(string input)
        {
            // Null input also yields null, so callers cannot tell it apart from a hashing failure.
            if (input == null)
            {
                return null;
            }

            try
            {
                using (SHA256 sha256 = SHA256.Create())
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(input);
                    byte[] hashBytes = sha256.ComputeHash(bytes);

                    // Convert to a hex string
                    StringBuilder builder = new StringBuilder();

                    for (int i = 0; i < hashBytes.Length; i++)
                    {
                        // Each of the 32 hash bytes becomes two lowercase hex digits (10 becomes
                        // "0a"), giving 64 characters.
                        builder.Append(hashBytes[i].ToString("x2"));
                    }

                    return builder.ToString();
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
