/*
 * Picks a parser from the expression's flags, testing daily before weekly. Anything that is
 * neither goes to the monthly parser, which can still return null, and every call creates a new
 * parser instance.
 */
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.CronExpressionParser
{
    public sealed class CronExpressionParserFactory : ICronExpressionParserFactory
    {
        public ICronExpressionParser GetParser(CronExpression cronExpression)
        {
            if (cronExpression.IsDailyRepeatabilityModel)
            {
                return new CronExpressionDailyRepeatabilityParser();
            }

            if (cronExpression.IsWeeklyRepeatabilityModel)
            {
                return new CronExpressionWeeklyRepeatabilityParser();
            }

            return new CronExpressionMonthlyRepeatabilityParser();
        }
    }
}
