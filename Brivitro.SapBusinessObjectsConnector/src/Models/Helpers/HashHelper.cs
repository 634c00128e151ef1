using System;
using System.Security.Cryptography;
using System.Text;

namespace Brivitro.SapBusinessObjectsConnector.Models.Helpers;
/// <summary>
/// Hashes text for use as comparable identifiers.
/// </summary>
public static class HashHelper
{
    /// <summary>
    /// Compute SHA256 hash from UTF8 of the given input string.
    /// </summary>
    /// <param name="input">String to be hashed.</param>
    /// <returns>String in hexadecimal form of the hash.</returns>
    public static string? ComputeSHA256Hash(string? input)
    {
        // Null input gives null rather than a hash of an empty string.
        if (input == null)
        {
            return null;
        }
        try
        {
            var hashBytes = SHA256.HashData(Encoding.UTF8.GetBytes(input));
            var sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                // Two lowercase hex digits per byte, so the result is always 64 characters.
                sb.Append(hashBytes[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch
        {
            // Any failure yields null, the same as null input.
            return null;
        }
    }
}
