/*
 * A day declaration for a schedule: its declaration kind and a cron expression string.
 */
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Models.DaysDeclarations
{
    public interface IDaysDeclaration
    {
        DaysDeclarationType DaysDeclarationType { get; }

        string CronExpression { get; }
    }
}
