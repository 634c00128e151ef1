/*
 * xUnit tests for the scheduler's cron handling. Repeatability models build cron expressions,
 * CronExpressionHumanizer turns an expression into text with the time and time zone, and the
 * parser factory reads an expression back into a model. CronOccurrencesService lists upcoming runs
 * as text lines, and malformed expressions are rejected with ArgumentException.
 */
using System;
using System.Globalization;
using System.Linq;
using Brivitro.Scheduler;
using Brivitro.Scheduler.CronExpressionParser;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Scheduler.Services;
using Xunit;

namespace Brivitro.Scheduler.Tests
{
    public class CronScheduleTests
    {
        /// <summary>
        /// Depends on the system time zone database knowing the id "UTC".
        /// </summary>
        private static readonly TimeZoneInfo Utc = TimeZoneInfo.FindSystemTimeZoneById("UTC");

        [Fact]
        public void WeeklySchedule_IsDescribedWithTimeZoneAndShortDayNames()
        {
            // Only the time of day 14:30 is used from the DateTime; the days are given out of
            // order.
            var model = new WeeklyRepeatabilityModel(new[] { DayOfWeek.Friday, DayOfWeek.Monday }, new DateTime(2000, 1, 1, 14, 30, 0), Utc);

            var description = CronExpressionHumanizer.Humanize(model.CronExpression, Utc);

            // Days are written in ascending order, Monday as 1 and Friday as 5.
            Assert.Equal("30 14 * * 1,5", model.CronExpression);
            // The time is shown on a 12-hour clock; only the ends are checked, since the zone's
            // name sits between them.
            Assert.StartsWith("At 02:30 PM (", description);
            Assert.EndsWith("[UTC+00:00]), Mon and Fri", description);
        }

        [Fact]
        public void DailyScheduleEveryDay_GetsEveryDayPhrase()
        {
            // An interval of 1 day is described as "every day".
            var model = new DailyRepeatabilityModel(1, new DateTime(2000, 1, 1, 8, 0, 0), Utc);

            var description = CronExpressionHumanizer.Humanize(model.CronExpression, Utc);

            Assert.StartsWith("At 08:00 AM (", description);
            Assert.EndsWith("), every day", description);
        }

        [Fact]
        public void MonthlyOrdinalSchedule_ParsesBackToTheSameModel()
        {
            // Months 3 and 1 are given unsorted, with the second Monday of the month.
            var cron = new MonthlyRepeatabilityModel(new[] { 3, 1 }, DayOfWeek.Monday,
                DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability.Second, new DateTime(2000, 1, 1, 6, 15, 0), Utc).CronExpression;

            var expression = new Models.CronExpression(cron, Utc.Id);
            var parsed = new CronExpressionParserFactory().GetParser(expression).Parse(expression);

            // "1#2" is the second Monday; the months come out sorted and day of month is "*".
            Assert.Equal("15 6 * 1,3 1#2", cron);
            var monthly = Assert.IsType<MonthlyRepeatabilityModel>(parsed);
            // Parsing must give a monthly model that builds the same cron string.
            Assert.Equal(cron, monthly.CronExpression);
            Assert.Contains("on the second Mon of the month, only in January and March", CronExpressionHumanizer.Humanize(cron, Utc));
        }

        [Fact]
        public void MonthlyScheduleEveryThreeMonths_KeepsItsMonthIntervalInItsRawData()
        {
            var expression = new Models.CronExpression("0 8 1,15 */3 *", Utc.Id);
            var parsed = new CronExpressionParserFactory().GetParser(expression).Parse(expression);

            var rawData = Assert.IsType<MonthlyRepeatabilityModel>(parsed).RepeatabilityRawData;

            Assert.Equal(3, rawData.MonthsRecurForMonthlyRepeatability);
            Assert.Equal(new[] { 1, 15 }, rawData.CheckedDaysForMonthlyRepeatability);
        }

        [Fact]
        public void NextRuns_AreListedAtTheScheduledTime()
        {
            // Three occurrences of a daily 08:00 run in UTC.
            var output = new CronOccurrencesService().PrintOccurrences("0 8 * * *", Utc, 3);

            var lines = output.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, lines.Length);
            Assert.All(lines, line => Assert.Contains(", 08:00, ", line));
            // Each line's date starts after two leading characters and ends before ", 08:00", in
            // the long form of the current culture.
            var days = lines.Select(line => DateTime.ParseExact(line.Substring(2, line.IndexOf(", 08:00", StringComparison.Ordinal) - 2), "dddd, dd MMMM yyyy", CultureInfo.CurrentCulture)).ToList();
            // A daily schedule gives consecutive days.
            Assert.Equal(days[0].AddDays(1), days[1]);
        }

        /// <summary>
        /// An empty string, minute 61, which is outside 0 to 59, and only four fields instead of
        /// five.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("61 8 * * *")]
        [InlineData("0 8 * *")]
        public void InvalidCronExpression_IsRejected(string cron)
        {
            Assert.Throws<ArgumentException>(() => CronExpressionHumanizer.Humanize(cron, Utc));
        }
    }
}
