using System.Security.Cryptography;
using System.Text;

namespace Brivitro.OpenLineageConnector.Helpers;

/// <summary>
/// Hashes text into stable identifiers.
/// </summary>
public static class HashHelper
{
   /// <summary>
   /// SHA-256 of the UTF-8 text as 64 lowercase hex digits; null gives null.
   /// </summary>
   public static string ComputeSHA256Hash(string input)
   {
      if (input == null)
      {
         return null;
      }
      var hashBytes = SHA256.HashData(Encoding.UTF8.GetBytes(input));
      var sb = new StringBuilder(hashBytes.Length * 2);
      foreach (var b in hashBytes)
      {
         sb.Append(b.ToString("x2"));
      }
      return sb.ToString();
   }
}
