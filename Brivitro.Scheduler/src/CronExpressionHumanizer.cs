/*
 * Turns a cron expression into a short English description tied to a time zone. Humanize checks
 * its inputs and gets a base sentence from CronExpressionDescriptor. It then removes "only on ",
 * appends ", every day" when the project's own parser reads the expression as a daily job
 * repeating every 1 day, inserts the zone label and shortens weekday names. The order matters: the
 * every-day phrase is added before the zone label, so its comma decides where the label lands.
 * GetTimeZoneInfo builds that label and is also used for occurrence listings.
 */
using System.Globalization;
using CronExpressionDescriptor;
using Brivitro.Scheduler.CronExpressionParser;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using TimeZoneNames;

namespace Brivitro.Scheduler;

public static class CronExpressionHumanizer
{
    /// <summary>
    /// Fixed en-US culture so weekday names match the en-US descriptions produced by
    /// GetHumanizedCron.
    /// </summary>
    private static readonly CultureInfo usedCulture = new("en-US");
    
    private const string EN_US_CULTURE_CODE = "en-US";
    
    public static string Humanize(string cronExpressionRaw, TimeZoneInfo localTimeZone)
    {
        if (string.IsNullOrWhiteSpace(cronExpressionRaw))
        {
            throw new ArgumentException("Cron expression cannot be empty");
        }

        if (localTimeZone == null)
        {
            throw new ArgumentException("Time zone must be defined");
        }
        
        var humanizedCron = GetHumanizedCron(cronExpressionRaw);
        humanizedCron = RemoveOnlyOnPhrase(humanizedCron);
        // The cron text is parsed a second time here by the project's parser, and any failure in
        // that parser propagates to the caller.
        humanizedCron = UseEveryDayPhrase(cronExpressionRaw, humanizedCron, localTimeZone.Id);
        // The zone label goes before the first comma, or at the end when the description has none.
        humanizedCron = SetTimeZoneInfo(humanizedCron, localTimeZone);
        // Runs last so every weekday name produced by the earlier steps is shortened.
        humanizedCron = ConvertDaysNamesToAbbreviations(humanizedCron);
        
        return humanizedCron;
    }

    /// <summary>
    /// The abbreviation is the standard one, but the offset is measured at the current moment, so
    /// during daylight saving it shows the shifted offset.
    /// </summary>
    public static string GetTimeZoneInfo(TimeZoneInfo timeZoneInfo)
    {
        var tzi = TZNames.GetNamesForTimeZone(timeZoneInfo.Id, EN_US_CULTURE_CODE);
        var abbreviation = TZNames.GetAbbreviationsForTimeZone(timeZoneInfo.Id, EN_US_CULTURE_CODE)?.Standard ??
                           tzi.Standard;
        var now = DateTime.UtcNow;
        var timeSpan = TimeZoneInfo.ConvertTimeFromUtc(now, timeZoneInfo) - now;
        var positive = timeSpan.Hours >= 0 ? "+" : "";
        // Hours and minutes share a sign, so an offset of -5:30 gives Hours -5 and Minutes -30,
        // which formats as "UTC-05:00"-style text "UTC-05:30"; +5:30 gives "UTC+05:30".
        var timeZoneUpdated = $"UTC{positive}{timeSpan.Hours.ToString("00")}:{Math.Abs(timeSpan.Minutes).ToString("00")}";
        return  abbreviation + " [" + timeZoneUpdated + "]";
    }
    
    public static string SetTimeZoneInfo(string humanizedCron, TimeZoneInfo timeZoneInfo)
    {
        var index = humanizedCron.IndexOf(",", 0);
        if (index < 0)
        {
            index = humanizedCron.Length;
        }
        return humanizedCron.Insert(index, " (" + GetTimeZoneInfo(timeZoneInfo) + ")");
    }

    private static IRepeatabilityModel GetRepeatabilityModel(string cronExpressionRaw, string timeZoneId)
    {
        var cronExpressionModel = new Models.CronExpression(cronExpressionRaw, timeZoneId);
        var factory = new CronExpressionParserFactory();
        var parser = factory.GetParser(cronExpressionModel);
        return parser.Parse(cronExpressionModel);
    }
    
    /// <summary>
    /// Day 0 is read as Sunday, times use 12-hour AM/PM, and any parse error is rethrown as
    /// ArgumentException carrying the original message.
    /// </summary>
    private static string GetHumanizedCron(string cronExpressionRaw)
    {
        try
        {
            var options = new Options
            {
                DayOfWeekStartIndexZero = true,
                Locale = EN_US_CULTURE_CODE,
                Verbose = false,
                ThrowExceptionOnParseError = true,
                Use24HourTimeFormat = false
            };

            return ExpressionDescriptor.GetDescription(cronExpressionRaw, options);
        }
        catch (Exception e)
        {
            throw new ArgumentException(e.Message);
        }
    }
    
    private static string RemoveOnlyOnPhrase(string humanizedCron)
    {
        // Removes every occurrence, so "At 09:00 AM, only on Monday" becomes "At 09:00 AM,
        // Monday".
        return humanizedCron.Replace("only on ", string.Empty);
    }

    private static string UseEveryDayPhrase(string cronExpressionRaw, string humanizedCron, string timeZoneId)
    {
        var model = GetRepeatabilityModel(cronExpressionRaw, timeZoneId);
        // Only a daily model with an interval of exactly 1 gets the phrase; every-2-days or weekly
        // models leave the text unchanged.
        if (model is DailyRepeatabilityModel dailyModel && dailyModel.RecurEvery == 1)
        {
            humanizedCron += ", every day";
        }

        return humanizedCron;
    }
    
    private static string ConvertDaysNamesToAbbreviations(string humanizedCron)
    {
        foreach (DayOfWeek day in Enum.GetValues<DayOfWeek>())
        {
            string dayName = usedCulture.DateTimeFormat.GetDayName(day);
            string abbreviatedDayName = usedCulture.DateTimeFormat.GetAbbreviatedDayName(day);
            // Replace is case-sensitive, so "Monday" becomes "Mon" but lowercase "monday" would
            // stay.
            humanizedCron = humanizedCron.Replace(dayName, abbreviatedDayName);
        }
        
        return humanizedCron;
    }
}
