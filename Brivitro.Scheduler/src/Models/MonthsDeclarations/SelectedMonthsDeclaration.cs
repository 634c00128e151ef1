/*
 * Supplies a cron month field that lists the chosen months in ascending order; for example, {12,
 * 3} gives "3,12".
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Scheduler.Models.MonthsDeclarations
{
    public class SelectedMonthsDeclaration : IMonthsDeclaration
    {
        public IEnumerable<int> Months { get; }

        /// <summary>
        /// Duplicate months are not removed by the ordering.
        /// </summary>
        public string CronExpression =>
            string.Join(',', Months?.OrderBy(x => x));

        public SelectedMonthsDeclaration(IEnumerable<int> months)
        {
            Months = months;
        }
    }
}
