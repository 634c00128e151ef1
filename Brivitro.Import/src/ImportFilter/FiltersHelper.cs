/*
 * Decides whether a database object is filtered out by include and exclude rules written as SQL
 * LIKE-style patterns. Exclude rules are checked first, and any match means the object is filtered
 * out. If at least one include rule exists, the object is filtered out unless one of them matches.
 * With no include rules, nothing that escapes the exclude rules is filtered out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.Import.ImportFilter
{
    public static class FiltersHelper
    {
        public static bool IsObjectFilteredOut(this string objectName, IEnumerable<FilterRule> filterRules)
        {
            bool include = false;
            foreach (FilterRule rule in filterRules.Where(rule => rule.RuleType == FilterRuleType.Exclude))
            {
                if (Like(objectName.ToUpper(), rule.PreparedName))
                {
                    return true;
                }
            }

            foreach (FilterRule rule in filterRules.Where(rule => rule.RuleType == FilterRuleType.Include))
            {
                include = true;
                if (Like(objectName.ToUpper(), rule.PreparedName))
                {
                    return false;
                }
            }
            // Example with one rule, Include 'A%': 'B1' gives true (filtered out) and 'A1' gives
            // false; with no rules at all the result is false.
            return include;
        }


        public static bool IsObjectFilteredOut(string schemaName, string objectName, IEnumerable<FilterRule> filterRules)
        {
            bool include = false;
            // A null schema becomes empty so ToUpper cannot throw; it then matches only a schema
            // pattern that accepts empty text, such as '%'.
            if (string.IsNullOrEmpty(schemaName))
                schemaName = string.Empty;
            foreach (FilterRule rule in filterRules.Where(rule => rule.RuleType == FilterRuleType.Exclude))
            {
                if (Like(objectName.ToUpper(), rule.PreparedName) && Like(schemaName.ToUpper(), rule.PreparedSchema))
                {
                    return true;
                }
            }

            foreach (FilterRule rule in filterRules.Where(rule => rule.RuleType == FilterRuleType.Include))
            {
                include = true;
                if (Like(objectName.ToUpper(), rule.PreparedName) && Like(schemaName.ToUpper(), rule.PreparedSchema))
                {
                    return false;
                }
            }
            return include;
        }

        internal static bool Like(string toSearch, string toFind)
        {
            // Only the searched text is upper-cased here, so a lower-case letter in the pattern
            // never matches.
            toSearch = toSearch?.ToUpper();
            var escapedSpecialSymbols = new Regex(@"\.|\$|\^|\{|\[|\(|\||\)|\*|\+|\?|\\");
            // Regex metacharacters are escaped before the LIKE wildcards are swapped in, so 'A_B%'
            // becomes \AA.B.*\z and a literal '.' stays literal.
            var pattern = @"\A" + escapedSpecialSymbols.Replace(toFind, ch => @"\" + ch).Replace('_', '.').Replace("%", ".*") + @"\z";
            return new Regex(pattern, RegexOptions.Singleline).IsMatch(toSearch);
        }
    }
}
