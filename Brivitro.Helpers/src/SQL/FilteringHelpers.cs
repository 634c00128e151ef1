using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Helpers.SQL
{
    /// <summary>
    /// Builds SQL filter text from search words typed by the user.
    /// </summary>
    public static class FilteringHelpers
    {
        /// <summary>
        /// Splits the text on white space into distinct words, in order of first appearance; null or
        /// blank text gives an empty list.
        /// </summary>
        public static List<string> SplitSearchWords(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return new List<string>();
            }

            return text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Fills the condition template ({0} stands for the word) once for each word and joins the
        /// conditions with AND, so every word has to match. With addAndAtBeginning the result starts
        /// with " AND " so it can follow an existing condition. No words give an empty string.
        /// </summary>
        public static string JoinConditionStrings(List<string> words, string conditionTemplate, bool addAndAtBeginning = false)
        {
            if (words == null || words.Count == 0)
            {
                return string.Empty;
            }

            string conditions = string.Join(" AND ", words.Select(word => string.Format(conditionTemplate, word)));
            return addAndAtBeginning ? " AND " + conditions : conditions;
        }
    }
}
