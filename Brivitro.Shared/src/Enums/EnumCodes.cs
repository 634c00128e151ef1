using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Code and display-name rules shared by the enum classes of this namespace: a member is stored as
    /// its name in upper case with an underscore between words (LookupValue is "LOOKUP_VALUE") and shown
    /// as its words with the first one capitalized ("Lookup value").
    /// </summary>
    internal static class EnumCodes
    {
        private static readonly ConcurrentDictionary<Type, Dictionary<string, object>> codesByType =
            new ConcurrentDictionary<Type, Dictionary<string, object>>();

        public static string ToCode(Enum value)
        {
            if (value == null)
            {
                return null;
            }
            return string.Join("_", SplitWords(value.ToString())).ToUpperInvariant();
        }

        /// <summary>
        /// Reads a code or a member name, ignoring case; null for an empty or unknown text.
        /// </summary>
        public static T? FromCode<T>(string code) where T : struct, Enum
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return null;
            }
            var codes = codesByType.GetOrAdd(typeof(T), _ =>
            {
                var map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // By name, so that a member sharing another's value is read under its own name too.
                foreach (string name in Enum.GetNames(typeof(T)))
                {
                    var member = Enum.Parse<T>(name);
                    map[name] = member;
                    string memberCode = string.Join("_", SplitWords(name)).ToUpperInvariant();
                    if (!map.ContainsKey(memberCode))
                    {
                        map[memberCode] = member;
                    }
                }
                return map;
            });
            return codes.TryGetValue(code.Trim(), out object found) ? (T)found : (T?)null;
        }

        public static string ToDisplay(Enum value)
        {
            if (value == null)
            {
                return null;
            }
            string[] words = SplitWords(value.ToString());
            var text = new StringBuilder();
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                bool acronym = word.Length > 1 && word.All(ch => !char.IsLetter(ch) || char.IsUpper(ch));
                if (i > 0)
                {
                    text.Append(' ');
                }
                if (acronym)
                {
                    text.Append(word);
                }
                else if (i == 0)
                {
                    text.Append(char.ToUpperInvariant(word[0])).Append(word.Substring(1).ToLowerInvariant());
                }
                else
                {
                    text.Append(word.ToLowerInvariant());
                }
            }
            return text.ToString();
        }

        public static string Pluralize(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            if (text.EndsWith("y", StringComparison.Ordinal) && text.Length > 1 && "aeiou".IndexOf(text[text.Length - 2]) < 0)
            {
                return text.Substring(0, text.Length - 1) + "ies";
            }
            // A name already plural ("Hevo sources") stays; "ss", "us" and "is" end singular words ("Process", "Status", "Analysis").
            if (text.EndsWith("s", StringComparison.Ordinal) && text.Length > 1 && "siu".IndexOf(text[text.Length - 2]) < 0)
            {
                return text;
            }
            if (text.EndsWith("s", StringComparison.OrdinalIgnoreCase) || text.EndsWith("x", StringComparison.Ordinal)
                || text.EndsWith("ch", StringComparison.Ordinal) || text.EndsWith("sh", StringComparison.Ordinal))
            {
                return text + "es";
            }
            return text + "s";
        }

        public static string[] SplitWords(string name)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '_')
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                    }
                    continue;
                }
                if (word.Length > 0 && char.IsUpper(c)
                    && (char.IsLower(name[i - 1]) || char.IsDigit(name[i - 1])
                        || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1]))))
                {
                    words.Add(word.ToString());
                    word.Clear();
                }
                word.Append(c);
            }
            if (word.Length > 0)
            {
                words.Add(word.ToString());
            }
            return words.ToArray();
        }
    }
}
