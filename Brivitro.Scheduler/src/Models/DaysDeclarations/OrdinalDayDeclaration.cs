/*
 * Describes one weekday at an ordinal position in the month, for the day-of-week cron field.
 */
using Brivitro.Scheduler.Enums;
using System;

namespace Brivitro.Scheduler.Models.DaysDeclarations
{
    public class OrdinalDayDeclaration
        : IDaysDeclaration
    {
        public DaysDeclarationType DaysDeclarationType => DaysDeclarationType.DaysOfWeek;
        public DayOfWeek DayOfWeek { get; }
        public DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability DaysOrdinalRepeatability { get; }
        /// <summary>
        /// The weekday number comes first, then the ordinal's cron suffix, with Sunday as 0 and
        /// Friday as 5.
        /// </summary>
        public string CronExpression => $"{(int)DayOfWeek}{DaysOrdinalRepeatability.Cron()}";

        public OrdinalDayDeclaration(DayOfWeek dayOfWeek, DaysOrdinalRepeatabilityEnum.DaysOrdinalRepeatability daysOrdinalRepeatability)
        {
            this.DayOfWeek = dayOfWeek;
            this.DaysOrdinalRepeatability = daysOrdinalRepeatability;
        }
    }
}
