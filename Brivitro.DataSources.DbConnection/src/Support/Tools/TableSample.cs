/*
 * Computes a sampling percentage and a random row offset for reading part of a table.
 */
using System;

namespace Brivitro.DataSources.DbConnection.Support.Tools
{
    public static class TableSample
    {
        const double SAMPLE_MINIMAL = 0.000001;

        const double SAMPLE_MAXIMAL = 99.99;

        /// <summary>
        /// The result is clamped to 0.000001–99.99. For example, 500 of 1,000,000 rows gives 0.05,
        /// while 50 of 10 rows, or zero rows, gives 99.99.
        /// </summary>
        public static double GetSamplePercent(long rowsCount, int rowsToReturnCount)
        {
            var samplePercent = SAMPLE_MAXIMAL;
            if (rowsCount != 0)
                samplePercent = Math.Min(
                    Math.Max(((double) rowsToReturnCount * 100) / rowsCount, SAMPLE_MINIMAL), SAMPLE_MAXIMAL);
            return samplePercent;
        }

        /// <summary>
        /// Next excludes its upper bound, so 1000 rows with 100 wanted gives an offset from 0 to
        /// 899. When there are no more rows than wanted, it gives 0.
        /// </summary>
        public static int GetOffsetValue(long rowsCount, int rowsToReturnCount, Random random)
        {
            int maxOffsetValue = Math.Max((int) Math.Min(int.MaxValue, rowsCount) - rowsToReturnCount, 0);
            return random.Next(0, maxOffsetValue);
        }
    }
}
