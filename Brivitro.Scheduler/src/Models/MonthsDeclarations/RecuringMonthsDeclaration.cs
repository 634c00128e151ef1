namespace Brivitro.Scheduler.Models.MonthsDeclarations
{
    public class RecuringMonthsDeclaration : IMonthsDeclaration
    {
        public int RecurEvery { get; }

        public string CronExpression => $"*/{RecurEvery}";

        public RecuringMonthsDeclaration(int recurEvery)
        {
            RecurEvery = recurEvery;
        }
    }
}
