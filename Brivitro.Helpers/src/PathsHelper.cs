using System.IO;
using System.Linq;
using System.Text;

namespace Brivitro.Helpers
{
    /// <summary>
    /// Makes text usable as a part of a file or folder name.
    /// </summary>
    public static class PathsHelper
    {
        private static readonly char[] invalidCharacters = Path.GetInvalidFileNameChars()
            .Union(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' })
            .ToArray();

        /// <summary>
        /// Replaces each character a file name may not hold (and '%' itself) with '%' and its
        /// two-digit hex code, e.g. "a/b" gives "a%2Fb"; null gives an empty string.
        /// </summary>
        public static string EncodeInvalidPathCharacters(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            var builder = new StringBuilder(text.Length);
            foreach (char character in text)
            {
                if (character == '%' || invalidCharacters.Contains(character))
                {
                    builder.Append('%').Append(((int)character).ToString("X2"));
                }
                else
                {
                    builder.Append(character);
                }
            }
            return builder.ToString();
        }
    }
}
