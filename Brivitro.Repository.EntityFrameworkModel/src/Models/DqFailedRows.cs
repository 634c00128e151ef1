/*
 * Keeps one row that failed a rule instance, identified by the RowId string. It records the first
 * and last time the row was seen and stores the row's values as one string.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqFailedRows
    {
        public int FailedRowId { get; set; }
        public int RuleInstanceId { get; set; }
        public string RowId { get; set; }
        public DateTime FirstSeen { get; set; }
        public DateTime LastSeen { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string RowValues { get; set; }

        public virtual DqRuleInstances RuleInstance { get; set; }
    }
}
