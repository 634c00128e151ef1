/*
 * Chooses which repeatability parser handles a given cron expression.
 */
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.CronExpressionParser
{
    public interface ICronExpressionParserFactory
    {
        ICronExpressionParser GetParser(CronExpression cronExpression);
    }
}
