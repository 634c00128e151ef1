/*
 * Records one execution of a rule instance: when it started, its status, its row counts, the
 * filter, parameters and query used, and any errors.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqRuleRuns
    {
        public int RuleRunId { get; set; }
        /// <summary>
        /// DatabaseId is stored here as well as on the rule instance, and nothing in this class
        /// keeps the two equal.
        /// </summary>
        public int DatabaseId { get; set; }
        public int RuleInstanceId { get; set; }
        public long? ExecutionId { get; set; }
        public DateTime StartDate { get; set; }
        public long? TestTime { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// All row counts are nullable longs, and none is derived from another here.
        /// </summary>
        public long? TotalRows { get; set; }
        public long? TestedRows { get; set; }
        public long? FailedRows { get; set; }
        public long? NullRows { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string FilterSql { get; set; }
        public string Parameters { get; set; }
        public string Query { get; set; }
        public string Errors { get; set; }

        public virtual Databases Database { get; set; }
        public virtual DqRuleInstances RuleInstance { get; set; }
    }
}
