/*
 * Maps the four supported CSV delimiters between an enum value, a display string and the actual
 * separator text. There are two string forms. The display form writes tab as the four-character
 * text backslash-t-a-b, while the value form uses a real tab character. GetDisplayName and
 * StringToType convert to and from the display form, and GetValue and ValueToType do the same for
 * the value form. Passing one form of tab to the method for the other form throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Import.DataLake
{
    public class CsvDelimiterEnum
    {
        /// <summary>
        /// Comma is the enum member with value 0, so it is also what default(CsvDelimiter) yields.
        /// </summary>
        public const CsvDelimiter DEFAULT_DELIMITER = CsvDelimiter.COMMA;
        public enum CsvDelimiter
        {
            COMMA = 0,
            PIPE = 1,
            SEMICOLON = 2,
            TABULATOR = 3
        }
        /// <summary>
        /// This is the text shown to users, and it differs from GetValue only for tabulator. An int
        /// cast to CsvDelimiter outside 0 to 3 reaches the default branch and throws
        /// ArgumentException.
        /// </summary>
        public static string GetDisplayName(CsvDelimiter csvTypeSeparator)
        {
            switch (csvTypeSeparator)
            {
                case CsvDelimiter.SEMICOLON:
                    return ";";
                case CsvDelimiter.COMMA:
                    return ",";
                case CsvDelimiter.PIPE:
                    return "|";
                case CsvDelimiter.TABULATOR:
                    return @"\tab";
                default:
                    throw new ArgumentException("csvTypeSeparator");
            }
        }
        /// <summary>
        /// Names come out in enum value order: comma, pipe, semicolon, then the tab text.
        /// </summary>
        public static List<String> GetCsvDelimiters()
        {
            List<string> result = new List<string>();
            foreach (CsvDelimiter delimiter in Enum.GetValues(typeof(CsvDelimiter)))
            {
                result.Add(GetDisplayName(delimiter));
            }
            return result;
        }

        public static string GetValue(CsvDelimiter csvTypeDelimiter)
        {
            switch (csvTypeDelimiter)
            {
                case CsvDelimiter.SEMICOLON:
                    return ";";
                case CsvDelimiter.COMMA:
                    return ",";
                case CsvDelimiter.PIPE:
                    return "|";
                case CsvDelimiter.TABULATOR:
                    return "\t";
                default:
                    throw new ArgumentException("csvTypeDelimiter");
            }
        }
        /// <summary>
        /// Inverse of GetDisplayName. A real tab character, null or any other string reaches the
        /// default branch and throws.
        /// </summary>
        public static CsvDelimiter StringToType(string csvTypeDelimiter)
        {
            switch (csvTypeDelimiter)
            {
                case ";":
                    return CsvDelimiter.SEMICOLON;
                case ",":
                    return CsvDelimiter.COMMA;
                case "|":
                    return CsvDelimiter.PIPE;
                case @"\tab":
                    return CsvDelimiter.TABULATOR;
                default:
                    throw new ArgumentException("csvTypeDelimiter");
            }
        }

        /// <summary>
        /// Inverse of GetValue. Here the display text for tab is rejected rather than accepted.
        /// </summary>
        public static CsvDelimiter ValueToType(string csvTypeDelimiter)
        {
            switch (csvTypeDelimiter)
            {
                case ";":
                    return CsvDelimiter.SEMICOLON;
                case ",":
                    return CsvDelimiter.COMMA;
                case "|":
                    return CsvDelimiter.PIPE;
                case "\t":
                    return CsvDelimiter.TABULATOR;
                default:
                    throw new ArgumentException("csvTypeDelimiter");
            }
        }

        /// <summary>
        /// Compares ordinally against display names only. The tab text returns true, a real tab
        /// character returns false, and null returns false without throwing.
        /// </summary>
        public static bool Exist(string csvTypeDelimiter)
        {
            return ((CsvDelimiter[])Enum.GetValues(typeof(CsvDelimiter)))
                .Select(x => GetDisplayName(x))
                .Any(x => x.Equals(csvTypeDelimiter));
        }
    }
}
