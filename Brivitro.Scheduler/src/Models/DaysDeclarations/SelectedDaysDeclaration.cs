/*
 * Turns chosen days of the month into a cron day-of-month list.
 */
using Brivitro.Scheduler.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Scheduler.Models.DaysDeclarations
{
    public class SelectedDaysDeclaration
        : IDaysDeclaration
    {
        public DaysDeclarationType DaysDeclarationType => DaysDeclarationType.DaysOfMonth;
        public IEnumerable<int> Days { get; }

        /// <summary>
        /// The days are sorted ascending before joining, so {15, 1, 3} gives "1,3,15"; duplicates
        /// stay.
        /// </summary>
        public string CronExpression => string.Join(',', Days?.OrderBy(x => x));

        public SelectedDaysDeclaration(IEnumerable<int> days)
        {
            this.Days = days;
        }
    }
}
