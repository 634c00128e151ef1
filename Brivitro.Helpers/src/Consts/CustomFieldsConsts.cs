/*
 * Collects custom-field limits, reserved names, Y/N codes, date bounds and accepted checkbox
 * spellings, plus one trimming helper. GetTrimmedData checks the name against
 * forbiddenCustomFieldsNames, then asks GetMaxLengthOfProperty for a limit; both match only
 * "title", so only title values get cut.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Helpers.Consts
{
    public static class CustomFieldsConsts
    {
        public const int MAX_CF_NUMBER = 100;
        public const int MAX_OPEN_LIST_VALUE_LENGTH = 100;
        public const int MAX_CF_TITLE_LENGTH = 250;

        public const string CUSTOM_FIELD_OVERRIDING_NORMAL_FIELD_NAME = "field0";
        private const string TITLE_FIELD_NAME = "title";
        /// <summary>
        /// GetTrimmedData uses this list as its gate: only names listed here are ever
        /// length-checked.
        /// </summary>
        public static readonly IEnumerable<string> forbiddenCustomFieldsNames = new[] { TITLE_FIELD_NAME };

        public const string YES_VALUE = "Y";
        public const string NO_VALUE = "N";

        public static DateTime MinDate { get; } = new DateTime(1000, 1, 1);
        public static DateTime MaxDate { get; } = new DateTime(3000, 1, 1);
        public static string DefaultDateTimeFormat { get; } = "yyyy-MM-dd hh:mm:ss tt";

        /// <summary>
        /// Every spelling is upper case, so a caller matching mixed-case input has to normalise it
        /// first.
        /// </summary>
        private static readonly IEnumerable<string> acceptableCheckboxYesValues = new[] { YES_VALUE, "YES", "1", "TRUE", "T", "CHECKED" };
        private static readonly IEnumerable<string> acceptableCheckboxNoValues = new[] { NO_VALUE, "NO", "0", "FALSE", "F", "UNCHECKED" };
        private static readonly IEnumerable<string> acceptableCheckboxNullValues = new[] { "INDETERMINATE" };

        public static IEnumerable<string> AcceptableCheckboxYesValues => acceptableCheckboxYesValues;
        public static IEnumerable<string> AcceptableCheckboxNoValues => acceptableCheckboxNoValues;
        public static IEnumerable<string> AcceptableCheckboxNullValues => acceptableCheckboxNullValues;

        public static string GetTrimmedData(string propertyName, string untrimmedData)
        {
            // Lowercasing lets "Title" and "TITLE" match too; a null propertyName throws here, and
            // a null title value throws at the Length check below.
            bool isCfTitle = forbiddenCustomFieldsNames.Contains(propertyName.ToLower());
            if(!isCfTitle)
                return untrimmedData;

            int? defaultLength = GetMaxLengthOfProperty(propertyName);
            if(!defaultLength.HasValue)
                return untrimmedData;
            
            if(untrimmedData.Length <= defaultLength.Value)
                return untrimmedData;

            // Example: a 300-character title comes back as its first 250 characters; one of 250 or
            // fewer is returned unchanged.
            return untrimmedData.Substring(0, defaultLength.Value);
        }

        private static int? GetMaxLengthOfProperty(string property)
        {
            // Any other name gets null, which makes GetTrimmedData return the value untouched.
            return property.ToLower() == TITLE_FIELD_NAME ? MAX_CF_TITLE_LENGTH : null;
        }
    }
}
