/*
 * A month declaration for a schedule, exposed as a cron expression string.
 */
namespace Brivitro.Scheduler.Models.MonthsDeclarations
{
    public interface IMonthsDeclaration
    {
        string CronExpression { get; }
    }
}
