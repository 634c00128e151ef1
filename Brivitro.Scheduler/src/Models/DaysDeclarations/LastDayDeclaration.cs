/*
 * Supplies the cron day-of-month token "L", meaning the last day of each month.
 */
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Models.DaysDeclarations
{
    public class LastDayDeclaration
        : IDaysDeclaration
    {
        public DaysDeclarationType DaysDeclarationType => DaysDeclarationType.LastDay;
        public string CronExpression => "L";
    }
}
