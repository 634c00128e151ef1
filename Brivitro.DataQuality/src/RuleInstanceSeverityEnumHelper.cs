/*
 * Converts severity selections between a comma-separated name string and a set of the enum's
 * integer values. Parsing silently drops unknown names, while formatting throws on undefined
 * numbers. An empty selection formats as the full option list, and IsAllSeveritiesSelected checks
 * whether a set holds exactly every defined value.
 */
using Brivitro.DataQuality.Enums;
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.DataQuality
{
    public static class RuleInstanceSeverityEnumHelper
    {
        public static HashSet<int> ConvertSeverityStringToNumbersList(string severityString)
        {
            if (string.IsNullOrWhiteSpace(severityString))
            {
                return [];
            }

            // Entries are trimmed and matched without regard to case, and duplicates collapse in
            // the set. Enum parsing also accepts numeric text, so "2" passes even when no member
            // has that value.
            var normalizedSeverities = severityString
                .Split(',', StringSplitOptions.TrimEntries)
                .Where(severity => Enum.TryParse<RuleInstanceSeverity>(severity, ignoreCase: true, out _))
                .Select(severity => (int)Enum.Parse(typeof(RuleInstanceSeverity), severity, ignoreCase: true));

            return normalizedSeverities.ToHashSet();
        }

        public static string ConvertSeverityNumbersListToString(HashSet<int> severityList)
        {
            // Null or empty means no filter, so the result lists every severity name, highest
            // value first.
            if (severityList.IsNullOrEmpty())
            {
                return GetAllSeverityOptions();
            }

            var invalidValues = severityList
                .Where(severity => !Enum.IsDefined(typeof(RuleInstanceSeverity), severity))
                .ToList();

            if (invalidValues.Count > 0)
            {
                throw new ArgumentException($"Invalid severity values detected: {string.Join(", ", invalidValues)}");
            }

            // Names follow the set's enumeration order, not the descending order
            // GetAllSeverityOptions uses.
            return string.Join(", ", severityList.Select(severity => Enum.GetName(typeof(RuleInstanceSeverity), severity)));
        }

        public static string GetAllSeverityOptions()
        {
            return string.Join(", ",
                Enum.GetValues(typeof(RuleInstanceSeverity))
                    .Cast<RuleInstanceSeverity>()
                    .OrderByDescending(severity => (int)severity)
                    .Select(severity => severity.ToString()));
        }

        public static bool IsAllSeveritiesSelected(HashSet<int> severity)
        {
            var allSeverities = Enum.GetValues(typeof(RuleInstanceSeverity))
                        .Cast<int>()
                        .ToHashSet();

            return severity.SetEquals(allSeverities);
        }
    }
}
