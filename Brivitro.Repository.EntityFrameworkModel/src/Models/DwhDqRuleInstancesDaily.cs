/*
 * Entity holding daily figures per RuleInstanceId and DateId. It stores run counts, last run ids
 * and dates overall and for failed and successful runs, row counts by outcome, a success ratio,
 * and status text beside StatusBit.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDqRuleInstancesDaily
    {
        public int RuleInstanceId { get; set; }
        public int DateId { get; set; }
        public DateTime Date { get; set; }
        public int DayNum { get; set; }
        public string Parameters { get; set; }
        public string FilterSql { get; set; }
        public int? Runs { get; set; }
        public int? LastRunId { get; set; }
        public DateTime? LastRunDate { get; set; }
        public string Status { get; set; }
        public int? StatusBit { get; set; }
        /// <summary>
        /// Row counts are long, unlike the int run counts, so totals beyond the int range still
        /// fit.
        /// </summary>
        public long? TotalRows { get; set; }
        public long? TestedRows { get; set; }
        public long? IgnoredRows { get; set; }
        public long? FailedRows { get; set; }
        public long? SuccessRows { get; set; }
        /// <summary>
        /// SuccessRatio is stored as given; this class neither computes it from the row counts nor
        /// limits its range.
        /// </summary>
        public decimal? SuccessRatio { get; set; }
        public int? FailedRuns { get; set; }
        public int? LastFailedRunId { get; set; }
        public DateTime? LastFailedRunDate { get; set; }
        public int? SuccessRuns { get; set; }
        public int? LastSuccessRunId { get; set; }
        public DateTime? LastSuccessRunDate { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
