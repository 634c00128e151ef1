// Stand-in for the TimeZoneNames package: names come from the runtime's TimeZoneInfo (Windows or IANA
// ids), in the language the runtime provides; the language code is not used. The stand-in carries no
// abbreviation data, so abbreviations are empty (null), as the package gives for zones it has none for.
using System;

namespace TimeZoneNames
{
    public static class TZNames
    {
        /// <summary>
        /// Names of the zone; throws <see cref="TimeZoneNotFoundException"/> for an unknown id.
        /// </summary>
        public static TimeZoneValues GetNamesForTimeZone(string timeZoneId, string languageCode)
        {
            var timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            var generic = timeZone.DisplayName;
            // DisplayName reads "(UTC+01:00) Central European Time"; the generic name is the part after the offset.
            var offsetEnd = generic.IndexOf(") ", StringComparison.Ordinal);
            if (generic.StartsWith("(UTC", StringComparison.Ordinal) && offsetEnd > 0)
            {
                generic = generic.Substring(offsetEnd + 2);
            }

            return new TimeZoneValues
            {
                Generic = generic,
                Standard = timeZone.StandardName,
                Daylight = timeZone.SupportsDaylightSavingTime ? timeZone.DaylightName : timeZone.StandardName
            };
        }

        /// <summary>
        /// Abbreviations of the zone: the stand-in has none, so every value is null.
        /// </summary>
        public static TimeZoneValues GetAbbreviationsForTimeZone(string timeZoneId, string languageCode)
        {
            TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            return new TimeZoneValues();
        }
    }
}
