/*
 * Produces a random password with set counts of lowercase, uppercase, digit and special
 * characters, drawing every choice from the cryptographic RandomNumberGenerator.
 */
using System.Security.Cryptography;

namespace Brivitro.Repository.Services;

public class PasswordGenerator : IPasswordGenerator
{
    public string GenerateRandomPassword(int lowercaseCount = 5, int uppercaseCount = 5, int numericCount = 4, int specialCount = 2)
    {
        // Each character set is repeated once per wanted character, and one character is picked
        // from each copy. The defaults give 5+5+4+2 = 16 characters, and a negative count makes
        // Enumerable.Repeat throw.
        var lowerChars = Enumerable.Repeat("abcdefghijklmnopqrstuvwxyz", lowercaseCount).Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]);
        var upperChars = Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ", uppercaseCount).Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]);
        var numberChars = Enumerable.Repeat("0123456789", numericCount).Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]);
        var specialChars = Enumerable.Repeat("!@#$%^&*()_+{}:|<>?,./;=-", specialCount).Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]);

        // Ordering by a fresh random key for each character shuffles the groups, so the character
        // classes do not appear in a fixed order.
        return new string(lowerChars.Concat(upperChars).Concat(numberChars).Concat(specialChars)
                .OrderBy(s => RandomNumberGenerator.GetInt32(int.MaxValue)).ToArray());
    }
}
