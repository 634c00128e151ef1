/*
 * Contract for parsers that turn a cron expression into a repeatability model, and the shown
 * implementations may return null.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;

namespace Brivitro.Scheduler.CronExpressionParser
{
    public interface ICronExpressionParser
    {
        IRepeatabilityModel Parse(CronExpression cronExpression);
    }
}
