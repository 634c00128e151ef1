// Stand-in for the CronExpressionDescriptor package: describes, in English, five-part cron expressions
// with a fixed minute and hour (the forms the project builds): "*", "*/n", lists, ranges, "L" in the
// day-of-month field and "d#n" / "dL" in the day-of-week field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CronExpressionDescriptor
{
    public static class ExpressionDescriptor
    {
        private static readonly string[] Ordinals = { "first", "second", "third", "fourth", "fifth" };

        public static string GetDescription(string expression)
        {
            return GetDescription(expression, new Options());
        }

        /// <summary>
        /// Time, then day of month, day of week and month, e.g. "30 14 * 1,3 1#2" gives
        /// "At 02:30 PM, on the second Monday of the month, only in January and March".
        /// </summary>
        public static string GetDescription(string expression, Options options)
        {
            options ??= new Options();
            try
            {
                return Describe(expression, options);
            }
            catch (FormatException e)
            {
                if (options.ThrowExceptionOnParseError)
                {
                    throw;
                }

                return e.Message;
            }
        }

        private static string Describe(string expression, Options options)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                throw new FormatException("Error: Expression is empty.");
            }

            var parts = expression.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // The package also accepts six- and seven-part expressions with seconds and years, but
            // this stub rejects any count other than five.
            if (parts.Length != 5)
            {
                throw new FormatException($"Error: Expression has {parts.Length} parts. Exactly 5 parts are supported.");
            }

            // "*/1" means the same as "*".
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i] == "*/1" || parts[i] == "?")
                {
                    parts[i] = "*";
                }
            }

            // Minute and hour must be single numbers here, while the package also describes
            // ranges, steps and lists in these two fields.
            var minute = ParseNumber(parts[0], 0, 59, "minute");
            var hour = ParseNumber(parts[1], 0, 23, "hour");

            return "At " + FormatTime(hour, minute, options.Use24HourTimeFormat == true)
                + GetDayOfMonthDescription(parts[2])
                + GetDayOfWeekDescription(parts[4], options.DayOfWeekStartIndexZero)
                + GetMonthDescription(parts[3]);
        }

        private static string FormatTime(int hour, int minute, bool use24HourTimeFormat)
        {
            var time = new DateTime(2000, 1, 1, hour, minute, 0);
            return use24HourTimeFormat
                ? time.ToString("HH:mm", CultureInfo.InvariantCulture)
                : time.ToString("hh:mm tt", CultureInfo.InvariantCulture);
        }

        private static string GetDayOfMonthDescription(string part)
        {
            if (part == "*")
            {
                return string.Empty;
            }

            if (part.Equals("L", StringComparison.OrdinalIgnoreCase))
            {
                return ", on the last day of the month";
            }

            if (part.StartsWith("*/", StringComparison.Ordinal))
            {
                return $", every {ParseNumber(part.Substring(2), 1, 31, "day of month")} days";
            }

            if (part.Contains('-') && !part.Contains(','))
            {
                var range = ParseRange(part, 1, 31, "day of month");
                return $", between day {range.Item1} and {range.Item2} of the month";
            }

            var days = ParseList(part, 1, 31, "day of month").Select(d => d.ToString(CultureInfo.InvariantCulture));
            return $", on day {JoinList(days)} of the month";
        }

        private static string GetMonthDescription(string part)
        {
            if (part == "*")
            {
                return string.Empty;
            }

            if (part.StartsWith("*/", StringComparison.Ordinal))
            {
                return $", every {ParseNumber(part.Substring(2), 1, 12, "month")} months";
            }

            if (part.Contains('-') && !part.Contains(','))
            {
                var range = ParseRange(part, 1, 12, "month");
                return $", {MonthName(range.Item1)} through {MonthName(range.Item2)}";
            }

            return ", only in " + JoinList(ParseList(part, 1, 12, "month").Select(MonthName));
        }

        private static string GetDayOfWeekDescription(string part, bool startIndexZero)
        {
            if (part == "*")
            {
                return string.Empty;
            }

            var hashIndex = part.IndexOf('#');
            if (hashIndex > 0)
            {
                var day = DayName(ParseNumber(part.Substring(0, hashIndex), 0, 7, "day of week"), startIndexZero);
                var ordinal = ParseNumber(part.Substring(hashIndex + 1), 1, 5, "day of week");
                return $", on the {Ordinals[ordinal - 1]} {day} of the month";
            }

            if (part.Length > 1 && part.EndsWith("L", StringComparison.OrdinalIgnoreCase))
            {
                var day = DayName(ParseNumber(part.Substring(0, part.Length - 1), 0, 7, "day of week"), startIndexZero);
                return $", on the last {day} of the month";
            }

            if (part.StartsWith("*/", StringComparison.Ordinal))
            {
                return $", every {ParseNumber(part.Substring(2), 1, 7, "day of week")} days of the week";
            }

            if (part.Contains('-') && !part.Contains(','))
            {
                var range = ParseRange(part, 0, 7, "day of week");
                return $", {DayName(range.Item1, startIndexZero)} through {DayName(range.Item2, startIndexZero)}";
            }

            return ", only on " + JoinList(ParseList(part, 0, 7, "day of week").Select(d => DayName(d, startIndexZero)));
        }

        private static string MonthName(int month)
        {
            return CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month);
        }

        private static string DayName(int day, bool startIndexZero)
        {
            var index = startIndexZero ? day % 7 : (day + 6) % 7;
            return CultureInfo.InvariantCulture.DateTimeFormat.GetDayName((DayOfWeek)index);
        }

        /// <summary>
        /// "a", "a and b", "a, b, and c".
        /// </summary>
        private static string JoinList(IEnumerable<string> items)
        {
            var list = items.ToList();
            if (list.Count <= 2)
            {
                return string.Join(" and ", list);
            }

            return string.Join(", ", list.Take(list.Count - 1)) + ", and " + list[list.Count - 1];
        }

        private static List<int> ParseList(string part, int min, int max, string fieldName)
        {
            return part.Split(',').Select(item => ParseNumber(item, min, max, fieldName)).ToList();
        }

        private static Tuple<int, int> ParseRange(string part, int min, int max, string fieldName)
        {
            var bounds = part.Split('-');
            if (bounds.Length != 2)
            {
                throw new FormatException($"Error: Invalid {fieldName} range '{part}'.");
            }

            return Tuple.Create(ParseNumber(bounds[0], min, max, fieldName), ParseNumber(bounds[1], min, max, fieldName));
        }

        private static int ParseNumber(string text, int min, int max, string fieldName)
        {
            // NumberStyles.None admits digits only, so month and weekday names such as JAN or MON
            // fail here, though the package accepts them.
            if (!int.TryParse(text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out int value)
                || value < min || value > max)
            {
                throw new FormatException($"Error: Invalid {fieldName} value '{text}'.");
            }

            return value;
        }
    }
}
