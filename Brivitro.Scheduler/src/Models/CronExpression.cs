/*
 * Parses and validates a five-field cron string whose minute and hour must be fixed, keeping the
 * day-of-month, month and day-of-week fields as trimmed raw text. Each derived property, such as
 * month lists, weekday lists, step values and the ordinal, is recomputed from that text on every
 * access. The Is... flags combine those values to classify the schedule shape. The constructor
 * checks minute, hour, day of month, month, day of week and then time zone, in that order, and
 * throws ArgumentException at the first failure.
 */
using static Brivitro.Scheduler.Enums.DaysOrdinalRepeatabilityEnum;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Brivitro.Scheduler.Enums;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Scheduler.Models;

public class CronExpression
{
    private const char LIST_SEPARATOR = ',';
    private const char ANY_VALUE_WILDCARD = '*';
    private const string ALLOWED_CHARS_REGEX = "^[0-9,/*]+$";
    private const string ALLOWED_DAY_OF_THE_MONTH_CHARS_REGEX = "^[0-9,/*lL]+$";
    private const string ALLOWED_DAY_OF_THE_WEEK_CHARS_REGEX = "^[0-6,/*lL#]+$";

    private readonly string rawMonths;
    private readonly string rawDaysOfTheMonth;
    private readonly string rawDayOfTheWeek;

    public int[] Months => GetMonths();
    public int[] DaysOfTheMonth => GetDaysOfTheMonth();
    public DayOfWeek? DayOfTheWeek => GetDayOfTheWeek();
    public IEnumerable<DayOfWeek> DaysOfTheWeek => GetDaysOfTheWeek();
    public DaysOrdinalRepeatability? DaysOrdinalRepeatability => GetDaysOrdinalRepeatability();
    public int? DayOfTheMonthRecur => GetDayOfTheMonthRecur();
    public int? MonthsRecur => GetMonthsRecur();
    public DateTime? StartTaskDateTime { get; }
    public TimeZoneInfo TimeZone { get; }


    public bool IsDailyRepeatabilityModel =>
        this.rawMonths.Contains(ANY_VALUE_WILDCARD) &&
        this.rawDayOfTheWeek.Contains(ANY_VALUE_WILDCARD) &&
        this.DayOfTheMonthRecur.HasValue && !this.MonthsRecur.HasValue;

    /// <summary>
    /// "0 9 * * 1,3" qualifies because the weekday list parses to Monday and Wednesday. "0 9 * * *"
    /// fails because "*" parses to an empty weekday list.
    /// </summary>
    public bool IsWeeklyRepeatabilityModel =>
        rawMonths.Contains(ANY_VALUE_WILDCARD) && rawDaysOfTheMonth.Contains(ANY_VALUE_WILDCARD) &&
        !string.IsNullOrEmpty(rawDayOfTheWeek) && !DaysOfTheWeek.IsNullOrEmpty() &&
        !MonthsRecur.HasValue;

    public bool IsLastDayInTheMonth
    {
        get
        {
            if (string.IsNullOrEmpty(this.rawDaysOfTheMonth))
            {
                return false;
            }

            // This is an exact, case-sensitive match of the whole trimmed field, so a list that
            // contains the last-day marker among other days returns false.
            return this.rawDaysOfTheMonth.Equals(DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Last.Cron());
        }
    }

    /// <summary>
    /// Exactly five space-separated parts are required, so double spaces or a seconds field fail
    /// the length check.
    /// </summary>
    public CronExpression(string cronExpression, string timeZoneId)
    {
        // Minute and hour must be single integers; ranges, steps and lists in those fields are
        // rejected.
        var cronParts = cronExpression.Split(' ');
        if (cronParts.Length != 5)
        {
            throw new ArgumentException("Cron expression should have five sections", nameof(cronExpression));
        }

        // Minute and hour are parsed before the other fields are stored, so their errors are
        // reported first.
        this.StartTaskDateTime = ParseStartTaskDateTime(cronParts);

        this.rawDaysOfTheMonth = cronParts[2].Trim();
        if (!Regex.IsMatch(this.rawDaysOfTheMonth, ALLOWED_DAY_OF_THE_MONTH_CHARS_REGEX) ||
            this.DaysOfTheMonth.Any(day => day > 31))
        {
            throw new ArgumentException("Third part of cron expression (day of the month) is invalid");
        }

        this.rawMonths = cronParts[3].Trim();
        // The month field may not contain "L". Only plain integer items are compared against 12.
        if (!Regex.IsMatch(this.rawMonths, ALLOWED_CHARS_REGEX) || this.Months.Any(month => month > 12))
        {
            throw new ArgumentException("Fourth part of cron expression (month) is invalid");
        }

        this.rawDayOfTheWeek = cronParts[4].Trim();
        // The character class limits digits to 0 through 6, so a single "7" is rejected.
        if (!Regex.IsMatch(this.rawDayOfTheWeek, ALLOWED_DAY_OF_THE_WEEK_CHARS_REGEX))
        {
            throw new ArgumentException("Fifths part of cron expression (day of the week) is invalid");
        }

        // The time zone is checked only after every cron field has passed.
        if (string.IsNullOrEmpty(timeZoneId))
        {
            throw new ArgumentException("Time zone must be declared");
        }

        // FindSystemTimeZoneById throws for an unknown id rather than returning null.
        var timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        if (timeZone == null)
        {
            throw new ArgumentException("Incorrect time zone id " + timeZoneId);
        }

        this.TimeZone = timeZone;
    }

    private DateTime ParseStartTaskDateTime(string[] cronExpression)
    {
        if (!int.TryParse(cronExpression[0].Trim(), out int minute) || minute < 0 || minute > 59)
        {
            throw new ArgumentException("First part of cron expression (minutes) is invalid", nameof(cronExpression));
        }

        if (!int.TryParse(cronExpression[1].Trim(), out int hour) || hour < 0 || hour > 23)
        {
            throw new ArgumentException("Second part of cron expression (hours) is invalid", nameof(cronExpression));
        }

        // Only the time of day is meaningful; the fixed date is just a carrier for hour and
        // minute.
        return new DateTime(year: 2000, month: 1, day: 1, hour: hour, minute: minute, second: 0);
    }

    private int[] GetDaysOfTheMonth()
    {
        if (string.IsNullOrEmpty(this.rawDaysOfTheMonth))
        {
            return null;
        }

        var days = new List<int>();
        foreach (string day in this.rawDaysOfTheMonth.Split(LIST_SEPARATOR))
        {
            if (int.TryParse(day.Trim(), out int result))
            {
                days.Add(result);
            }
        }

        return days.ToArray();
    }
    
private int[] GetMonths()
{
    if (string.IsNullOrEmpty(this.rawMonths))
    {
        return null;
    }

    var months = new List<int>();
    foreach (string month in this.rawMonths.Split(LIST_SEPARATOR))
    {
        if (int.TryParse(month.Trim(), out int result))
        {
            months.Add(result);
        }
    }

    return months.ToArray();
}

    /// <summary>
    /// Only the first character selects the weekday. The character after it is read by
    /// GetDaysOrdinalRepeatability.
    /// </summary>
    private DayOfWeek? GetDayOfTheWeek()
    {
        if (string.IsNullOrEmpty(this.rawDayOfTheWeek))
        {
            return null;
        }

        // Expects the "d#n" form: "1#3" becomes "13" and gives Monday; anything not exactly two
        // characters after removing "#" gives null.
        var result = rawDayOfTheWeek.Replace("#", "")
            .Select(c => c.ToString())
            .ToArray();

        if (result.Length != 2 || !int.TryParse(result[0], out int dayNumber) || !Enum.IsDefined(typeof(DayOfWeek), dayNumber))
        {
            return null;
        }
        
        return (DayOfWeek)dayNumber;
    }

    private IEnumerable<DayOfWeek> GetDaysOfTheWeek()
    {
        var weekDaysInt = this.rawDayOfTheWeek.Split(LIST_SEPARATOR);
        var weekDays = new List<DayOfWeek>();
        if (string.IsNullOrEmpty(this.rawDayOfTheWeek))
        {
            return null;
        }

        foreach (var day in weekDaysInt)
        {
            // Lists like "1,3,5" become Monday, Wednesday, Friday; "*" or "1#3" give an empty
            // list, which keeps the weekly check false.
            if (int.TryParse(day, out int result))
            {
                weekDays.Add((DayOfWeek)result);
            }
        }

        return weekDays;
    }

    /// <summary>
    /// A last-day day-of-month field takes precedence over any weekday ordinal in the fifth field.
    /// </summary>
    private DaysOrdinalRepeatability? GetDaysOrdinalRepeatability()
    {
        if (!string.IsNullOrEmpty(this.rawDaysOfTheMonth) 
            && this.rawDaysOfTheMonth.Equals(DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Last.Cron()))
        {
            return DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Last;
        }
        // The character after the weekday digit picks the ordinal, e.g. "5#2" maps "2" through
        // StringToType.
        var result = this.rawDayOfTheWeek.Replace("#", "")
            .Select(c => c.ToString())
            .ToArray();
        // With "5#2", result is ["5", "2"]. The weekday digit only has to parse, and StringToType
        // decides whether the second character maps to an ordinal, returning null for anything it
        // does not map.
        if (result.Length >= 2 && int.TryParse(result[0], out int _) &&
            StringToType(result[1]) != null)
        {
            return StringToType(result[1]).Value;
        }

        return null;
    }

    private int? GetDayOfTheMonthRecur()
    {
        if (string.IsNullOrEmpty(this.rawDaysOfTheMonth))
        {
            return null;
        }

        if (this.rawDaysOfTheMonth.Equals(ANY_VALUE_WILDCARD.ToString()))
        {
            return 1;
        }

        // Only the step after "/" is used, so "5/3" returns 3 and the start day is ignored.
        if (this.rawDaysOfTheMonth.Contains("/") &&
            int.TryParse(this.rawDaysOfTheMonth.Split('/')[1], out int result))
        {
            return result;
        }

        return null;
    }

    /// <summary>
    /// Unlike the day-of-month rule, a bare "*" returns null here, so an unstepped month field
    /// counts as no month recurrence. This null is what IsDailyRepeatabilityModel and
    /// IsWeeklyRepeatabilityModel require.
    /// </summary>
    private int? GetMonthsRecur()
    {
        if (string.IsNullOrEmpty(this.rawMonths))
        {
            return null;
        }

        if (this.rawMonths.Contains("/") && int.TryParse(this.rawMonths.Split('/')[1], out int result))
        {
            return result;
        }

        return null;
    }
}
