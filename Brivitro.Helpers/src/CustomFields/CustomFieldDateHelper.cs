/*
 * Maps the three custom-field date display formats to .NET format strings and renders dates in the
 * default one. Both GetDefaultFormattedDate overloads go through CustomFieldsDateToDateMask with
 * DefaultDateFormat, giving yyyy-MM-dd output.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Helpers.CustomFields
{
    public static class CustomFieldDateHelper
    {
        /// <summary>
        /// Order matters, since the first entry becomes DefaultDateFormat; referring to the consts
        /// declared below works because consts are compile-time values.
        /// </summary>
        private static readonly IEnumerable<string> customFieldDateFormats = new[] { YYYY_MM_DD, MM_DD_YYYY, DD_MM_YYYY };
        public const string YYYY_MM_DD = "YYYY-MM-DD";
        public const string MM_DD_YYYY = "MM/DD/YYYY";
        public const string DD_MM_YYYY = "DD.MM.YYYY";

        public static IEnumerable<string> CustomFieldDateFormats { get { return customFieldDateFormats; } }
        public static string DefaultDateFormat { get { return CustomFieldDateFormats.First(); } }

        public static string CustomFieldsDateToDateMask(string cfDate)
        {
            switch (cfDate)
            {
                case YYYY_MM_DD: return "yyyy-MM-dd";
                case MM_DD_YYYY: return "MM/dd/yyyy";
                case DD_MM_YYYY: return "dd.MM.yyyy";
                // Any unrecognised format, null included, falls back to year-first.
                default: return "yyyy-MM-dd";
            }
        }

        public static string GetDefaultFormattedDate(object input)
        {
            DateTime date;
            // Non-string input becomes null and yields an empty string; parsing uses the current
            // culture, so "03/04/2021" under en-US gives 2021-03-04.
            if (DateTime.TryParse(input as string, out date))
            {
                return date.ToString(CustomFieldDateHelper.CustomFieldsDateToDateMask(DefaultDateFormat));
            }

            return string.Empty;
        }

        public static string GetDefaultFormattedDate(DateTime date)
        {
            return date.ToString(CustomFieldDateHelper.CustomFieldsDateToDateMask(DefaultDateFormat));
        }
    }
}
