using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Brivitro.Helpers.Extensions
{
    public static class StringExtensions
    {
        private const char QUOTE_DOUBLE = '"';
        private const char QUOTE_SINGLE = '\'';
        private const char TAB = '\t';
        private const char UNKNOWN = '�';
        private const char SPACE = ' ';

        /// <summary>
        /// Removes one trailing occurrence only, with culture-sensitive matching: "ab--" with "-"
        /// gives "ab-".
        /// </summary>
        public static string TrimEnd(this string source, string value)
        {
            if (!source.EndsWith(value))
            {
                return source;
            }

            // Because source ends with value, LastIndexOf finds that trailing occurrence.
            var index = source.LastIndexOf(value);
            return source.Remove(index);
        }

        public static string TrimEnd(this string source, string value, StringComparison stringComparison)
        {
            if (!source.EndsWith(value, stringComparison))
            {
                return source;
            }

            return source.Remove(source.LastIndexOf(value, stringComparison));
        }

        public static string DeletePrefixIfExists(this string source, string prefix)
        {
            if (source == null)
            {
                return source;
            }

            if (source.StartsWith(prefix))
            {
                return source.Substring(prefix.Length);
            }
            return source;
        }

        public static string GetFirstLine(this string source)
        {
            if (source == null)
            {
                return source;
            }

            // "\r" and "\n" split separately, so the first element is the text before any line
            // break, possibly empty.
            return source.Split(new char[] { '\r', '\n' }).FirstOrDefault();
        }

        public static string WithoutNewLines(this string source)
        {
            // "\r\n" is replaced first, so a Windows line break becomes one space, not two.
            return source?.Replace("\r\n", " ")?.Replace("\r", " ")?.Replace("\n", " ");
        }

        public static IEnumerable<string> Split(this string str, int chunkSize)
        {
            // Null, empty, short enough, or a non-positive chunkSize yields the input unchanged as
            // one item. "abcde" with 2 gives "ab", "cd", "e".
            if (String.IsNullOrEmpty(str) || str.Length <= chunkSize || chunkSize <= 0)
            {
                yield return str;
                yield break;
            }

            for (int i = 0; i < str.Length; i += chunkSize)
            {
                yield return str.Substring(i, Math.Min(chunkSize, str.Length - i));
            }
        }

        /// <summary>
        /// Null or empty is returned before the range check. A truncated result is exactly
        /// maxLength long: "abcdefgh" with 6 gives "abc...".
        /// </summary>
        public static string TrimEndWithDots(this string str, int maxLength)
        {
            if (String.IsNullOrEmpty(str))
            {
                return str;
            }

            if (maxLength <= 3)
            {
                throw new ArgumentOutOfRangeException(nameof(maxLength), "Output string length cannot be less than 3");
            }

            const string dots = "...";

            if (str.Length <= maxLength)
            {
                return str;
            }

            return str.Substring(0, maxLength - dots.Length) + dots;
        }

        public static string Shorten(this string value, int length)
        {
            if (String.IsNullOrEmpty(value))
                return value;

            return value.Substring(0, Math.Min(value.Length, length));
        }

        // https://stackoverflow.com/questions/9724722/net-string-any
        public static Boolean ContainsAny(this String value, params Char[] chars)
        {
            if (String.IsNullOrWhiteSpace(value))
                return false;

            // With no chars given, any non-blank value returns true; a blank value returns false
            // regardless.
            if (chars == null || chars.Length == 0)
                return true;

            foreach (Char @char in chars)
                if (value.Contains(@char))
                    return true;

            return false;
        }

        /// <summary>
        /// Get lines containing value between startIndex and endIndex, value also starts from the first new line from indicated starIndex and finishes on the first new line end
        /// </summary>
        public static (string before, string value, string after)? GetExpandedToFullLines(this string value, int startIndex, int endIndex)
        {
            char[] terminalCharacters = { '\r', '\n' };

            // Invalid ranges and null or empty values return null instead of throwing.
            if (startIndex < 0)
            {
                return null;
            }

            if (startIndex > endIndex)
            {
                return null;
            }

            // For a null value this comparison is false, so null falls through to the next check.
            if (endIndex > value?.Length)
            {
                return null;
            }

            if (String.IsNullOrEmpty(value))
            {
                return null;
            }

            // The prefix starts just after the last line break before startIndex. In "ab\ncde\nf"
            // with range 4..5, it starts at 3, giving ("c", "d", "e").
            var prefixBeginning = startIndex <= 0 ? 0 : terminalCharacters.Select(ch => value.LastIndexOf(ch, startIndex - 1)).Max() + 1;
            prefixBeginning = Math.Max(prefixBeginning, 0);

            // The suffix stops before the next line break, or at the string end if there is none.
            var suffixEnding = endIndex >= value.Length ? value.Length : terminalCharacters.Select(ch => value.IndexOf(ch, endIndex)).Select(i => i < 0 ? value.Length : i).Min();

            var prefix = value.Substring(prefixBeginning, startIndex - prefixBeginning);
            var middle = value.Substring(startIndex, endIndex - startIndex);
            var suffix = value.Substring(endIndex, suffixEnding - endIndex);

            return (prefix, middle, suffix);
        }

        public static string GetStringAfterLastCharacter(this string originalString, char lastCharacter)
        {
            var charIndex = originalString.LastIndexOf(lastCharacter);
            // If the character is absent or last, the whole string is returned: "a.b" with '.'
            // gives "b", and "ab." stays "ab.".
            return charIndex >= 0 && charIndex < originalString.Length - 1 ? originalString.Substring(charIndex + 1) : originalString;
        }

        public static string PrepareHumanFriendlyName(this string name)
        {

            if (String.IsNullOrEmpty(name))
            {
                return name;
            }

            // replace underscores, minus with space
            var tmp1 = name?.InterludesToSpaces();
            // space camel case
            var tmp2 = tmp1?.SpaceSplitCamelCase();
            // trim start and end spaces
            var tmp3 = tmp2?.Trim();
            // join spaces, so there are no double spaces
            var tmp4 = tmp3?.EnsureOnlyOneSpace();
            // first letter upper
            return tmp4?.FirstCharToUpper();
        }

        /// <summary>
        /// replace underscores, minus, with space,
        /// </summary>
        public static string InterludesToSpaces(this string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }

            // Dash, underscore, comma, dot, colon and semicolon each become one space.
            input = Regex.Replace(input, @"[-_,.:;]", " ");

            return input;
        }

        /// <summary>
        /// 'SqlType' -> 'Sql Type',
        /// 'DataTypeLength' -> 'Data Type Length'
        /// </summary>
        public static string SpaceSplitCamelCase(this string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }

            // A space goes only before a run of capitals that follows a lowercase letter, so
            // "myHTMLParser" becomes "my HTMLParser".
            input = Regex.Replace(input, @"(?<=[a-z])([A-Z]+)", " $1");
            return input;
        }

        /// <summary>
        /// Ensure only one space in between, so that there are no double spaces
        /// </summary> 
        public static string EnsureOnlyOneSpace(this string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }

            // Tabs and newlines are whitespace too and collapse into a single space.
            input = Regex.Replace(input, @"\s+", " ");
            return input;
        }

        /// <summary>
        /// Makes the first character upper case using the current culture.
        /// TextInfo.ToTitleCase is not used as it ignores words written in all caps.
        /// </summary>
        public static string FirstCharToUpper(this string input)
        {
            if (input == null || input.Length == 0)
            {
                return input;
            }
            if (input.Length == 1)
            {
                return input.ToUpper();
            }
            else
            {
                return char.ToUpper(input[0]) + input.Substring(1);
            }
        }

        /// <summary>
        /// Truncate string if necessary to be the same length as, or shorter than maxLength
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Truncate(this string value, int maxLength)
        {
            // Cuts without an ellipsis, unlike TrimEndWithDots.
            if (String.IsNullOrEmpty(value) || value.Length <= maxLength)
                return value;

            return value.Substring(0, maxLength);
        }

        /// <summary>
        /// Translates in example: SpecificTables -> specific_tables.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string ToSnakeCase(this string text)
        {
            ArgumentNullException.ThrowIfNull(text);
            if (text.Length < 2)
            {
                return text;
            }
            var builder = new StringBuilder();
            builder.Append(char.ToLowerInvariant(text[0]));
            for (int i = 1; i < text.Length; ++i)
            {
                var ch = text[i];
                // Every capital after the first character gets its own underscore, so "SQLTable"
                // becomes "s_q_l_table".
                if (char.IsUpper(ch))
                {
                    builder.Append('_');
                    builder.Append(char.ToLowerInvariant(ch));
                }
                else
                {
                    builder.Append(ch);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Does trimming but only when there are unwanted characters at the beginning and the ending. Middle will be ignored.
        /// Unwanted characters are: whitespace, new lines, quote, tab, illegal character.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string TrimUnwantedCharacters(this string input)
        {
            // Null or whitespace-only input gives an empty string, never null.
            if (string.IsNullOrWhiteSpace(input))
            {
                return String.Empty;
            }

            int start = 0;
            int end = input.Length;

            while (start < end && IsCharacterToTrim(input[start]))
            {
                start++;
            }

            while (end > start && IsCharacterToTrim(input[end - 1]))
            {
                end--;
            }

            // Reached when every character is trimmable, for example a string of only quotes.
            if (start >= end)
            {
                return String.Empty;
            }

            return input[start..end];
        }

        private static bool IsCharacterToTrim(char c)
        {
            return Char.IsWhiteSpace(c) ||
                c == QUOTE_DOUBLE ||
                c == QUOTE_SINGLE ||
                c == TAB ||
                c == UNKNOWN ||
                c == SPACE;
        }

        /// <summary>
        /// Get first word of provided string, take '-' as part of work but skips ' ', '\t' and '\n' characters.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetFirstWord(this string str)
        {
            // Leading whitespace is skipped, and the word holds letters, digits, underscore and
            // '-'. If punctuation comes first, the result is empty.
            var match = Regex.Match(str, @"^([\s]*)(?<word>[\w\-]+)");

            if (!match.Success)
            {
                return String.Empty;
            }

            return match.Groups["word"].Value;
        }

        /// <summary>
        /// Gets all indexes of string occurrences
        /// </summary>
        /// <param name="source"></param>
        /// <param name="matchString"></param>
        /// <returns></returns>
        public static IEnumerable<int> GetAllIndexes(this string source, string matchString)
        {
            // Escaped so matchString is matched literally. Matches do not overlap: "aaa" searched
            // for "aa" yields only 0.
            matchString = Regex.Escape(matchString);
            foreach (Match match in Regex.Matches(source, matchString))
            {
                yield return match.Index;
            }
        }

        /// <summary>
        /// Computes line number where index occurs
        /// </summary>
        public static int LineNumberFromPosition(this string source, int position)
        {
            // Counts '\n' before position, so numbering starts at 1 and a lone '\r' does not start
            // a new line.
            var lineNumber = source.Take(position).Count(c => c == '\n') + 1;
            return lineNumber;
        }
    }
}
