/*
 * Counts columns by outcome while profiling statistics are refreshed and formats the counts into a
 * one-line summary. Clear resets every counter so the same instance can be reused.
 */
namespace Brivitro.App.Tools.CommandLine.RefreshProfilingCommand
{
    internal class RefreshProfilingStatistics
    {
        public int UpdatedFullProfiledColumnCounter { get; set; } = 0;

        public int UpdatedDistributionProfiledColumnCounter { get; set; } = 0;

        public int UpdatedValuesProfiledColumnCounter { get; set; } = 0;

        public int SkippedColumnCounter { get; set; } = 0;

        public int TotalColumnCounter { get; set; } = 0;

        public int ErrorCounter { get; set; } = 0;

        public void Clear()
        {
            this.UpdatedFullProfiledColumnCounter = 0;
            this.UpdatedDistributionProfiledColumnCounter = 0;
            this.UpdatedValuesProfiledColumnCounter = 0;
            this.SkippedColumnCounter = 0;
            this.TotalColumnCounter = 0;
            this.ErrorCounter = 0;
        }

        internal string GenerateSummary()
        {
            // TotalColumnCounter is set on its own and not computed from the other counters, so
            // the listed parts need not add up to it.
            return $"{ColumnString(TotalColumnCounter)} found: {ColumnString(UpdatedFullProfiledColumnCounter)} full profiled refresh, {ColumnString(UpdatedDistributionProfiledColumnCounter)} distribution profiled refresh, {ColumnString(UpdatedValuesProfiledColumnCounter)} values profiled refresh, {ColumnString(SkippedColumnCounter)} skipped. {ColumnString(ErrorCounter)} profiled with errors.";
        }

        private string ColumnString(int count)
        {
            // Only a count of exactly 1 takes the singular: 1 gives "1 column", while 0 gives "0
            // columns".
            return count.ToString() + (count != 1 ? " columns" : " column");
        }
    }
}
