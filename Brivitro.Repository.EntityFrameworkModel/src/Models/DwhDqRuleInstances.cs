/*
 * Entity with one row per data quality rule instance. It holds the instance's parameters and SQL
 * filter, its run counts with the id and date of the last run, the last failed run and the last
 * successful run, its row counts and a success ratio.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDqRuleInstances
    {
        /// <summary>
        /// Current totals per rule instance; DwhDqRuleInstancesDaily holds the same figures per day.
        /// </summary>
        public int RuleInstanceId { get; set; }
        public string Parameters { get; set; }
        public string FilterSql { get; set; }
        public int? Runs { get; set; }
        public int? LastRunId { get; set; }
        public DateTime? LastRunDate { get; set; }
        public string Status { get; set; }
        public int? StatusBit { get; set; }
        /// <summary>
        /// Row counts are long while run counts are int, so row totals can go past the int range.
        /// Every count, id and ratio here is nullable and starts null on a new object.
        /// </summary>
        public long? TotalRows { get; set; }
        public long? TestedRows { get; set; }
        public long? IgnoredRows { get; set; }
        public long? FailedRows { get; set; }
        public long? SuccessRows { get; set; }
        public decimal? SuccessRatio { get; set; }
        public int? FailedRuns { get; set; }
        public int? LastFailedRunId { get; set; }
        public DateTime? LastFailedRunDate { get; set; }
        public int? SuccessRuns { get; set; }
        public int? LastSuccessRunId { get; set; }
        public DateTime? LastSuccessRunDate { get; set; }
        /// <summary>
        /// CreationDate is the only non-nullable date, so every row has one; the last run dates can
        /// stay null.
        /// </summary>
        public DateTime CreationDate { get; set; }
    }
}
